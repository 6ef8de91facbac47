using UnityEngine;

namespace JalriTec
{
    // One of these should be attached to each body collider gameobject

    public class BodyColliderScript : ColliderScript
    {

        #region Public Properties

        // Used to describe body parts for damage calculation
        public BodyParts bodyPart = BodyParts.None;

        // index of this collider within the ragdoll
        public int index = -1;

        public bool critical;

        #endregion

        #region Private Properties


        /// <summary>
        /// Serialized so the link survives saving, but hidden so it is only set through
        /// SetParentRagdollManager.
        /// </summary>
        [HideInInspector] [SerializeField]
        private RagdollManager m_ParentRagdollManager;

        #endregion

        public void SetParentRagdollManager(RagdollManager rm)
        {
            m_ParentRagdollManager = rm;
        }

        public RagdollManager ParentRagdollManager { get { return m_ParentRagdollManager; } }
    }

}
