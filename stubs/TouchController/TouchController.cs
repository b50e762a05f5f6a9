// Stand-in for the on-screen joystick package; not its code. The sticks' axes are the host's
// (Input.GetAxis); no stick GUI is drawn here, so hiding and showing it changes nothing.
using UnityEngine;

public class TouchController : MonoBehaviour
{
    public TouchStick[] sticks;

    public float GetAxis(string axisName)
    {
        return Input.GetAxis(axisName);
    }
}

public class TouchStick
{
    public void DisableGUI()
    {
    }

    public void EnableGUI()
    {
    }
}
