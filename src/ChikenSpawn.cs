/*
 * Stores a prefab reference and an X range set in the Inspector; no method here reads them.
 */
using UnityEngine;

public class ChikenSpawn : MonoBehaviour
{
    public GameObject chiken;
    public float minX;
    public float maxX;
}
