// Stand-in for the tk2d plug-in's button. A press sends the button's message to its target; the
// host delivers presses as that message, so only the button's enabled state is held here.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
}
