using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// A fighter's numbers. Hits take `damage` off the other side's `health`.
    /// </summary>
    public class Stats : MonoBehaviour
    {
        public float health = 100f;
        public float damage = 10f;
        [Tooltip("Multiplier of the attack animations' speed.")]
        public float attack_speed = 1f;
        [Tooltip("Multiplier of the movement speed.")]
        public float move_speed = 1f;
        [Tooltip("Reach of a swing, used for hitting bystanders.")]
        public float weapon_reach = 2f;
    }
}
