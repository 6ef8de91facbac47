using UnityEngine;

namespace JalriTec
{
    public class ColliderScript : MonoBehaviour
    {
        #region Public Properties


        // this is the gameobject that _should_ handle any collisions reported
        // by this object
        public GameObject ParentObject;

        #endregion


        #region private Properties
        private Collider m_Collider;

        #endregion

        /// <summary>
        /// Caches the attached Collider, and returns false when there is none so it can be retried.
        /// Unity's null check also treats a destroyed collider as missing, so it gets looked up
        /// again.
        /// </summary>
        public bool Initialize()
        {
            if (!m_Collider)
            {
                m_Collider = GetComponent<Collider>();

                // fail fast - we're depending on a collider. Handle it!
                if (!m_Collider)
                {
                    Debug.LogWarning("Collider scipt cannot find 'Collider' component. " + this.name);
                    return false;
                }

            }
            return true;
        }


        // Use this for initialization
        void Start()
        {
            this.Initialize();

        }

    }

}
