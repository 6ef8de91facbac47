using UnityEngine;

/// <summary>
/// The escape level's shout: the soldier that was bribed. He walks to his idle place from the
/// start; MoveToIdlePosition waits for his arrival.
/// </summary>
public class shoutScript : MonoBehaviour
{
    public GameObject BribedSoldier;
    public Transform IdlePosition;

    void Start()
    {
        BribedSoldier.GetComponent<NavMeshAgent>().SetDestination(IdlePosition.position);
    }
}
