// Stand-in for the on-screen joystick package; not its code. The sticks' axes are the host's
// (Input.GetAxis), and a stick's GUI can be hidden and shown.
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
    internal bool hidden;

    public void DisableGUI()
    {
        hidden = true;
    }

    public void EnableGUI()
    {
        hidden = false;
    }
}
