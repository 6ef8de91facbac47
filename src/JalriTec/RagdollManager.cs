using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// Switches a character between animation and ragdoll, and tells its owner through events:
    /// OnHit when it goes ragdoll, OnTimeEnd ragdollEventTime seconds later, OnStartTransition when
    /// it starts blending back to animation and LastEvent once animated again. At its start each
    /// bone's BodyColliderScript gets this manager and the bone's index.
    /// </summary>
    public class RagdollManager : MonoBehaviour
    {
        public enum RagdollState { Animated, Ragdolled, BlendToAnim }

        // Seconds a blend back to animation (getting up) takes.
        private const float BLEND_TIME = 0.5f;

        [Tooltip("Ragdoll bones, the hips first.")]
        public Transform[] RagdollBones;
        public float ragdollEventTime = 3f;

        public VoidFunc OnHit;
        public VoidFunc OnTimeEnd;
        public VoidFunc OnStartTransition;
        public VoidFunc LastEvent;

        private RagdollState m_State = RagdollState.Animated;
        private float m_Timer;
        private bool m_TimeEnded;

        public RagdollState state
        {
            get
            {
                return m_State;
            }
        }

        /// <summary>
        /// The whole body goes ragdoll on every startRagdoll, until animated again.
        /// </summary>
        public bool isFullRagdoll
        {
            get
            {
                return m_State != RagdollState.Animated;
            }
        }

        public bool isGettingUp
        {
            get
            {
                return m_State == RagdollState.BlendToAnim;
            }
        }

        void Start()
        {
            for (int i = 0; i < RagdollBones.Length; i++)
            {
                BodyColliderScript bone = RagdollBones[i].GetComponent<BodyColliderScript>();
                if (bone)
                {
                    bone.SetParentRagdollManager(this);
                    bone.index = i;
                }
            }
        }

        public void startRagdoll()
        {
            m_State = RagdollState.Ragdolled;
            m_Timer = 0f;
            m_TimeEnded = false;

            if (OnHit != null)
            {
                OnHit();
            }
        }

        public void blendToMecanim()
        {
            if (m_State != RagdollState.Ragdolled)
            {
                return;
            }

            m_State = RagdollState.BlendToAnim;
            m_Timer = 0f;

            if (OnStartTransition != null)
            {
                OnStartTransition();
            }
        }

        void Update()
        {
            m_Timer += Time.deltaTime;

            if (m_State == RagdollState.Ragdolled && !m_TimeEnded && m_Timer >= ragdollEventTime)
            {
                m_TimeEnded = true;
                if (OnTimeEnd != null)
                {
                    OnTimeEnd();
                }
            }
            else if (m_State == RagdollState.BlendToAnim && m_Timer >= BLEND_TIME)
            {
                m_State = RagdollState.Animated;
                if (LastEvent != null)
                {
                    LastEvent();
                }
            }
        }
    }
}
