using UnityEngine;

/// <summary>
/// Holds only a speed value, which no script reads.
/// </summary>
public class ChikenMovement : MonoBehaviour
{
    public float velocidad;
}
