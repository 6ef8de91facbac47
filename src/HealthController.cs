using JalriTec;
using UnityEngine;

/// <summary>
/// A guard's health, as the level sets it, and what it drops when it dies. The health is the
/// guard's Stats.health, the one its fights take.
/// </summary>
public class HealthController : MonoBehaviour
{
    public int dropType;
    public int dropValue;

    public float health
    {
        get { return GetComponent<Stats>().health; }
        set { GetComponent<Stats>().health = value; }
    }
}
