/*
 * Plays the game's sound effects through the inherited m_Audio source, with Start calling the
 * inherited initialize() first. The attack, hit and block methods pick a random clip from their
 * arrays. They log an error and play nothing while m_Initialized is false. The single-clip methods
 * call PlayOneShot without that check. The grenade and special sounds chain through Invoke by
 * method name, so one call schedules the rest of the sequence.
 */
using UnityEngine;

namespace JalriTec
{
    public class AudioManagerGAME : AudioManager
    {
        [Tooltip("Sounds played on attack.")]
        public AudioClip[] attack1Sounds;
        [Tooltip("Sounds played on successfull attack.")]
        public AudioClip[] attackHitSounds;
        [Tooltip("Sounds played when opponent blocks.")]
        public AudioClip[] attackBlockSounds;
        public AudioClip DeathSound;
        public AudioClip SpecialSound;
        public AudioClip FireSound;
        public AudioClip DoorSound;
        public AudioClip GruntSound;
        public AudioClip GernadePinPullSound;
        public AudioClip gernadeThrowSound;
        public AudioClip gernadeTimerSound;
        public AudioClip explosionSound;
        public AudioClip BatHitSound;
        public AudioClip KickHitSound;
        public AudioClip bulletImpact;

        // Use this for initialization
        void Start()
        {
            initialize();
        }

        public void playAttack1Sound()
        {
            if (!m_Initialized)
            {
                Debug.LogError("component not initialized:  < " + this.ToString() + ">");
                return;
            }

            // An empty array plays nothing. Without this check, Random.Range(0, 0) returns 0 and
            // indexing an empty array would throw.
            if (this.attack1Sounds.Length > 0)
            {
                int numberOfSounds = attack1Sounds.Length;
                // The integer overload of Random.Range excludes its upper bound, so with 3 clips
                // selected is 0, 1 or 2, always a valid index.
                int selected = UnityEngine.Random.Range(0, numberOfSounds);
                m_Audio.PlayOneShot(attack1Sounds[selected]);
            }
        }
        public void PlayBulletImpactSound()
        {
            m_Audio.PlayOneShot(bulletImpact);
        }


        public void PlayBatHitSound()
        {
            m_Audio.PlayOneShot(BatHitSound);
        }

        public void PlayKickSound()
        {
            m_Audio.PlayOneShot(KickHitSound);
        }

        /// <summary>
        /// This starts a timed chain measured from this call: the throw sound plays at 0.5 s, the
        /// timer at 1.5 s and the explosion at 3.4 s. The Invoke strings must match the method
        /// names exactly, so renaming a method means updating its string.
        /// </summary>
        public void PlayPinPullSound()
        {
            m_Audio.PlayOneShot(GernadePinPullSound);
            Invoke("PlayThrowSound", 0.5f);
        }

        public void PlayThrowSound()
        {
            m_Audio.PlayOneShot(gernadeThrowSound);
            Invoke("PlayTimerSound", 1f);
        }

        public void PlayTimerSound()
        {
            m_Audio.PlayOneShot(gernadeTimerSound);
            Invoke("GernadeExplodeSound", 1.9f);
        }

        public void GernadeExplodeSound()
        {
            m_Audio.PlayOneShot(explosionSound);
        }

        public void PlayDeathSound()
        {
            m_Audio.PlayOneShot(DeathSound);
        }

        public void PlayMetalDoorSound()
        {
            m_Audio.PlayOneShot(DoorSound);
        }

        public void PlaySpecialSound()
        {
            m_Audio.PlayOneShot(SpecialSound);
            // The fire clip follows the special clip one second later, through the same by-name
            // Invoke mechanism.
            Invoke("fireSound", 1f);
        }

        public void fireSound()
        {
            m_Audio.PlayOneShot(FireSound);
        }

        public void PlayGruntSound()
        {
            m_Audio.PlayOneShot(GruntSound);
        }

        public void playAttackHitSound()
        {
            if (!m_Initialized)
            {
                Debug.LogError("component not initialized:  < " + this.ToString() + ">");
                return;
            }

            if (this.attackHitSounds.Length > 0)
            {
                int numberOfSounds = attackHitSounds.Length;
                int selected = UnityEngine.Random.Range(0, numberOfSounds);

                m_Audio.PlayOneShot(attackHitSounds[selected]);
            }
        }

        public void playAttackBlockSound()
        {
            if (!m_Initialized)
            {
                Debug.LogError("component not initialized:  < " + this.ToString() + ">");
                return;
            }

            if (this.attackBlockSounds.Length > 0)
            {
                int numberOfSounds = attackBlockSounds.Length;
                int selected = UnityEngine.Random.Range(0, numberOfSounds);
                // The volume is set on the shared audio source, so every clip played afterwards
                // through m_Audio also uses full volume.
                m_Audio.volume = 1;
                m_Audio.PlayOneShot(attackBlockSounds[selected]);
            }
        }
    }
}
