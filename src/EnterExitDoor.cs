using UnityEngine;

/// <summary>
/// The menu's door: while overrideMovement is set, the player stays where the door scene put it.
/// </summary>
public class EnterExitDoor : MonoBehaviour
{
    public bool overrideMovement = true;
}
