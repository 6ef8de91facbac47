using UnityEngine;

/// <summary>
/// A guard's place in a level definition, with the values the spawned guard gets.
/// </summary>
public class LevelPositionData : MonoBehaviour
{
    public enum PositionType { STANDING, STANDINGANGRY }

    // Index into the spawn manager's guard prefabs.
    public int prefabID;
    public float damage;
    public float health;
    public int dropType;
    public int dropValue;
    public float runThreshold;
    public bool have_key;
    public bool have_gun;
    public PositionType type;
}
