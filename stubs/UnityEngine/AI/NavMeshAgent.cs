// Stand-in for Unity's engine: NavMeshAgent walks straight to its destination at its speed.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f, height = 2f;
        public bool updateRotation = true, updatePosition = true, isStopped;
        Vector3 target;
        bool m_HasPath;

        public Vector3 destination { get { return target; } set { SetDestination(value); } }
        public bool hasPath { get { return m_HasPath; } }
        public bool pathPending { get { return false; } }
        public float remainingDistance { get { return m_HasPath ? Vector3.Distance(transform.position, target) : 0f; } }
        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 position)
        {
            target = position;
            m_HasPath = true;
            isStopped = false;
            return true;
        }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public void ResetPath() { m_HasPath = false; }
        public void Warp(Vector3 position) { transform.position = position; }

        void Update()
        {
            velocity = Vector3.zero;
            if (!m_HasPath || isStopped) return;
            Vector3 to = target - transform.position;
            to.y = 0f;
            if (to.magnitude <= Mathf.Max(stoppingDistance, 0.01f)) return;
            // The agent goes in a straight line at full speed and ignores the navmesh and
            // obstacles, acceleration and angularSpeed, then snaps to face the target; Unity's
            // agent follows a computed path.
            Vector3 step = Vector3.MoveTowards(transform.position, new Vector3(target.x, transform.position.y, target.z), speed * Time.deltaTime);
            velocity = (step - transform.position) / Time.deltaTime;
            if (updatePosition) transform.position = step;
            if (updateRotation && to.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(to);
        }
    }
}
