// Stand-in for the CNControls plug-in's on-screen joystick: its axes are the input axes the host
// sets (the example's `axis` command). A hidden joystick can't be touched, so it reads 0.
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
    public float GetAxis(string axisName)
    {
        return gameObject.activeInHierarchy ? Input.GetAxis(axisName) : 0f;
    }
}
