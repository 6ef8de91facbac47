using UnityEngine;

/// <summary>
/// The patrol points of a guard's place in a level definition.
/// </summary>
public class PetrolPositions : MonoBehaviour
{
    public Transform[] PetrolPositionsList;
}
