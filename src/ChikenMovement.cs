using UnityEngine;

/// <summary>
/// Holds only a speed value, which the shown code never reads.
/// </summary>
public class ChikenMovement : MonoBehaviour
{
    public float velocidad;
}
