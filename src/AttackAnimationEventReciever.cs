using JalriTec;
using UnityEngine;

/// <summary>
/// Receives the guard's attack animation events: at the hit, the weapon's damage goes to the
/// guard's target. A dead guard hits nothing.
/// </summary>
public class AttackAnimationEventReciever : MonoBehaviour
{
    public Weapon weapon;

    // Animation event of the attack clip, when the blow lands.
    void AttackHit()
    {
        GameObject target = GetComponent<AIController>().target;
        if (target != null && !GetComponent<NPCScript>().isDead)
        {
            Hit(target);
        }
    }

    void Hit(GameObject target)
    {
        bool blocking = false;
        ICharacterProperties character = target.GetComponent<ICharacterProperties>();
        if (character != null)
        {
            character.attacked(GetComponent<ICharacterProperties>(), 0, (int)weapon.hitDamage, ref blocking);
        }
    }
}
