/*
 * Stores a prefab, a spawn point and X and Z ranges set in the Inspector.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject tomatoes;
    public Transform spawnpoint;


    public float rangeX;
    public float rangeZ;


}
