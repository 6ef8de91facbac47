using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// What fighters (the player and the NPCs) know of each other.
    /// </summary>
    public interface ICharacterProperties
    {
        Transform transform { get; }

        Vector3 position { get; }

        Stats stats { get; }

        bool isDead { get; }

        AudioManagerGAME audioManager { get; }

        /// <summary>
        /// A hit from the attacker. Returns whether the hit landed; blocking tells the attacker
        /// whether it was blocked.
        /// </summary>
        bool attacked(ICharacterProperties attacker, int hitType, int perHitAdditionalDamage, ref bool blocking);

        void attack_start_notify(ICharacterProperties attacker, int attackType);

        void attack_end_notify(ICharacterProperties attacker, int attackType);
    }
}
