/*
 * Each frame, orbits cameraObject around this object using the touch controller's axes. Vertical
 * input turns it around the camera's own right axis, and horizontal input turns it around its own
 * up axis.
 */
using UnityEngine;

public class RotateBomb : MonoBehaviour
{
    public TouchController TC;
    public Transform cameraObject;

    public float rotateSpeed = 300;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by Time.deltaTime makes rotateSpeed a rate in degrees per second, so 300 at half
        // input gives 150 degrees in one second. The minus sign reverses the vertical direction.
        cameraObject.RotateAround(transform.position,
                                       cameraObject.right,
                                       TC.GetAxis("Vertical") *
                                       Time.deltaTime * -rotateSpeed);

        cameraObject.RotateAround(transform.position,
                                       cameraObject.up,
                                       TC.GetAxis("Horizontal") *
                                       Time.deltaTime * rotateSpeed);
    }
}
