using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// The third-person camera: keeps its offset from the transform it follows, normally Target.
    /// </summary>
    public class PlayerCamera : MonoBehaviour
    {
        [Tooltip("The transform followed normally: the player.")]
        public Transform Target;
        public Vector3 offset = new Vector3(0f, 4f, -6f);
        [Tooltip("Whether the camera's rotation adds to the character's, as on a ledge.")]
        public bool additiveRotation = false;

        private Transform m_Following;
        private float m_SwitchTime;

        /// <summary>
        /// Follows target from now on, moving over to it in time seconds.
        /// </summary>
        public void switchTargets(Transform target, float time)
        {
            m_Following = target;
            m_SwitchTime = time;
        }

        void LateUpdate()
        {
            if (!m_Following)
            {
                m_Following = Target;
            }

            if (!m_Following)
            {
                return;
            }

            Vector3 goal = m_Following.position + offset;
            if (m_SwitchTime > Time.deltaTime)
            {
                transform.position = Vector3.Lerp(transform.position, goal, Time.deltaTime / m_SwitchTime);
                m_SwitchTime -= Time.deltaTime;
            }
            else
            {
                transform.position = goal;
                m_SwitchTime = 0f;
            }
        }
    }
}
