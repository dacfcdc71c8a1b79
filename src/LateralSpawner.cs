/*
 * Stores a prefab, a strength range and a Z range set in the Inspector.
 */
using UnityEngine;

public class LateralSpawner : MonoBehaviour
{
    public GameObject tomatoes;
    
    public float minStrenght;
    public float maxStrenght;

    public float minZ;
    public float maxZ;
}
