using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// Base of a character's sound player: plays through the AudioSource beside it.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        protected AudioSource m_Audio;
        protected bool m_Initialized = false;

        public void initialize()
        {
            if (m_Initialized)
            {
                return;
            }

            m_Audio = GetComponent<AudioSource>();
            if (!m_Audio)
            {
                Debug.LogError("Cannot find component 'AudioSource' < " + ToString() + ">");
                return;
            }

            m_Initialized = true;
        }
    }
}
