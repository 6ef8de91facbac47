using UnityEngine;

/// <summary>
/// While enabled, the guard walks its patrol points in turn.
/// </summary>
public class EnemyPetrol : MonoBehaviour
{
    public Transform[] points = new Transform[0];
    int destPoint;
    NavMeshAgent agent;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (points.Length > 0 && agent.remainingDistance < 0.5f)
        {
            agent.SetDestination(points[destPoint].position);
            destPoint = (destPoint + 1) % points.Length;
        }
    }
}
