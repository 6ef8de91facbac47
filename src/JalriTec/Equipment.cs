using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// A weapon and/or shield with the animations, sounds and stats it gives its holder. A
    /// character walking into it takes it up.
    /// </summary>
    public class Equipment : MonoBehaviour
    {
        public RuntimeAnimatorController controller;
        public AudioClip[] attackSounds = new AudioClip[0];
        public AudioClip[] attackHitSounds = new AudioClip[0];
        public AudioClip[] blockSounds = new AudioClip[0];
        public float range = 2f;
        public float attack_speed = 1f;
        public float damage = 10f;
        public Transform weapon;
        public Transform shield;

        void OnTriggerEnter(Collider other)
        {
            IEquipable holder = other.GetComponent<IEquipable>();
            if (holder != null)
            {
                holder.setEquipment(this);
            }
        }

        /// <summary>
        /// Lets go of the weapon and shield, leaving them at position.
        /// </summary>
        public void drop(Vector3 position)
        {
            if (weapon)
            {
                weapon.SetParent(null, true);
                weapon.position = position;
            }

            if (shield)
            {
                shield.SetParent(null, true);
                shield.position = position;
            }
        }
    }
}
