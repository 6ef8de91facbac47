using UnityEngine;

/// <summary>
/// A fire item's place in a level definition; FireItemNumber picks the spawn manager's prefab.
/// </summary>
public class FireStuff_data : MonoBehaviour
{
    public int FireItemNumber;
}
