using UnityEngine;

/// <summary>
/// A guard's health, as the level sets it, and what it drops when it dies.
/// </summary>
public class HealthController : MonoBehaviour
{
    public float health = 100;
    public int dropType;
    public int dropValue;
}
