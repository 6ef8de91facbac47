/*
 * Throws a grenade from this transform. After the fuse, every NPC the NPCManager finds near the
 * grenade's resting place gets attacked, with the PlayerControl above this object as attacker, and
 * then the grenade is destroyed. The fuse runs as a coroutine on this behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JalriTec;

/// <summary>
/// The player's grenade hand. The grenade flies off forward and explodes after its fuse, hurting
/// the living NPCs near it.
/// </summary>
public class ThrowableItem : MonoBehaviour
{
    public GameObject gernadePrefab;
    public float throwSpeed = 2f;
    [Tooltip("Seconds from the pin pull to the blast; the sound chain's explosion comes at 3.4 s.")]
    public float fuseTime = 3.4f;
    public float blastRadius = 4f;
    [Tooltip("Damage added to the thrower's own.")]
    public int damage = 50;

    public void fireGernade()
    {
        PlayerControl thrower = GetComponentInParent<PlayerControl>();
        thrower.audioManager.PlayPinPullSound();

        GameObject gernade = (GameObject)Instantiate(gernadePrefab, transform.position, transform.rotation);
        gernade.GetComponent<Rigidbody>().velocity = transform.forward * throwSpeed;
        StartCoroutine(Explode(gernade, thrower));
    }

    IEnumerator Explode(GameObject gernade, PlayerControl thrower)
    {
        yield return new WaitForSeconds(fuseTime);

        List<ICharacterProperties> hurt = new List<ICharacterProperties>();
        // Range is measured from where the grenade lies when the fuse ends, not from where it was
        // thrown.
        FindObjectOfType<NPCManager>().CollectNpcsInRangeAngle(blastRadius, 180f, gernade.transform.position, Vector3.forward, hurt);
        foreach (ICharacterProperties npc in hurt)
        {
            bool blocked = false;
            // damage goes in as perHitAdditionalDamage with hitType 0, and blocked is not read
            // afterwards. An NPCScript that is already dead ignores the hit.
            npc.attacked(thrower, 0, damage, ref blocked);
        }

        Destroy(gernade);
    }
}
