// Stand-in for the CNControls plug-in's on-screen joystick: its axes are the input axes the host
// sets (the example's `axis` command).
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
    public float GetAxis(string axisName)
    {
        return Input.GetAxis(axisName);
    }
}
