using UnityEngine;

/// <summary>
/// The weapon a guard holds: the damage of one blow.
/// </summary>
public class Weapon : MonoBehaviour
{
    public float hitDamage;
}
