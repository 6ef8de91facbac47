using JalriTec;
using UnityEngine;

/// <summary>
/// The guard's brain. While on (enabled, or isEnabled set by the spawn manager's EnableEnemies)
/// it goes after the nearest object tagged PrimaryTarget_Tag with its NavMeshAgent, running
/// while farther than runThreshold, and attacks in reach. A dead guard stops.
/// </summary>
public class AIController : MonoBehaviour
{
    public string PrimaryTarget_Tag = Constants.TANK3D_TAG_PLAYER;
    public float runThreshold = 5;
    public bool have_key;
    public bool have_Gun;
    public float walkSpeed = 1.5f, runSpeed = 4, attackReach = 1.5f;
    // The object it goes after.
    public GameObject target;
    NavMeshAgent agent;
    Animator anim;

    public bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        NPCScript npc = GetComponent<NPCScript>();
        if (npc && npc.isDead)
        {
            agent.Stop();
            return;
        }
        target = null;
        float nearest = float.MaxValue;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(PrimaryTarget_Tag))
        {
            float distance = Vector3.Distance(transform.position, go.transform.position);
            if (distance < nearest)
            {
                nearest = distance;
                target = go;
            }
        }
        if (target == null)
        {
            return;
        }
        agent.stoppingDistance = attackReach;
        agent.speed = nearest > runThreshold ? runSpeed : walkSpeed;
        agent.SetDestination(target.transform.position);
        anim.SetBool("Run", nearest > runThreshold);
        anim.SetBool("Attack", nearest <= attackReach);
    }
}
