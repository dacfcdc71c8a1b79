/*
 * Moves the object each frame on the local X and Z axes from the Horizontal and Vertical inputs,
 * then clamps its local position to a floor height and a box of X and Z limits. Moving before
 * clamping means the position drawn each frame is already inside the limits.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float velocidad;
    public Transform floor;

    public float limitX;
    public float limitZfront;
    public float limitZback;

    [Header("Tomato Squish")]
    public GameObject tomatoSquish;
    public AudioSource tomatoSound;

    void Update()
    {
        Movement();
        LimitMovement();
    }

    public void LimitMovement()
    {
        //Suelo
        if (transform.localPosition.y < floor.localPosition.y)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, floor.localPosition.y, transform.localPosition.z);
        }

        //eje X
        if (transform.localPosition.x < -limitX)
        {
            transform.localPosition = new Vector3(-limitX, transform.localPosition.y, transform.localPosition.z);
        }

        if (transform.localPosition.x > limitX)
        {
            transform.localPosition = new Vector3(limitX, transform.localPosition.y, transform.localPosition.z);
        }

        //eje Z
        if (transform.localPosition.z < limitZback)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, limitZback);
        }

        if (transform.localPosition.z > limitZfront)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, limitZfront);
        }

    }

    public void Movement()
    {
        // Only the sign of each axis matters, so any tilt moves at full velocidad; with velocidad
        // 4 and deltaTime 0.02 a step is 0.08 units, and pressing both axes moves about 1.41 times
        // that diagonally.
        if (Input.GetAxis("Horizontal") < 0)
        {
            transform.localPosition += new Vector3(-velocidad * Time.deltaTime, 0, 0);
        }

        if (Input.GetAxis("Horizontal") > 0)
        {
            transform.localPosition += new Vector3(velocidad * Time.deltaTime, 0, 0);
        }

        if (Input.GetAxis("Vertical") > 0)
        {
            transform.localPosition += new Vector3(0, 0, velocidad * Time.deltaTime);
        }

        if (Input.GetAxis("Vertical") < 0)
        {
            transform.localPosition += new Vector3(0, 0, -velocidad * Time.deltaTime);
        }

    }
}
