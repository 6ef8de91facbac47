using UnityEngine;

/// <summary>
/// The escape level's shout: the soldier that was bribed.
/// </summary>
public class shoutScript : MonoBehaviour
{
    public GameObject BribedSoldier;
}
