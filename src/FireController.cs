using System.Collections.Generic;
using UnityEngine;
using JalriTec;

/// <summary>
/// The player's gun. While firing it shoots at its rate and hits the nearest living NPC it aims
/// at; gunReLoad counts the seconds of firing up to gunReloadTime, when PlayerControl reloads.
/// </summary>
public class FireController : MonoBehaviour
{
    // Degrees off the gun's forward within which an NPC is aimed at.
    private const float AIM_ANGLE = 10f;

    public float fireRate = 0.1f;
    public float range = 30f;
    [Tooltip("Damage a bullet adds to the shooter's own.")]
    public int damage = 0;
    public float gunReLoad = 0f;
    public float gunReloadTime = 3f;
    public bool AllowReLoad = false;
    public GameObject gunMuzzle;
    public float muzzleDelay = 0.5f;
    public AudioSource firingSound;
    public AudioSource gunReloadSound;

    private float m_NextShot;
    private List<ICharacterProperties> m_Aimed = new List<ICharacterProperties>();

    public void fireBullets()
    {
        gunReLoad += Time.deltaTime;
        if (Time.time < m_NextShot)
        {
            return;
        }

        m_NextShot = Time.time + fireRate;
        firingSound.mute = false;
        firingSound.Play();

        FindObjectOfType<NPCManager>().CollectNpcsInRangeAngle(range, AIM_ANGLE, transform.position, transform.forward, m_Aimed);
        ICharacterProperties target = null;
        foreach (ICharacterProperties npc in m_Aimed)
        {
            if (target == null || (npc.position - transform.position).sqrMagnitude < (target.position - transform.position).sqrMagnitude)
            {
                target = npc;
            }
        }

        if (target != null)
        {
            bool blocked = false;
            target.attacked(GetComponentInParent<PlayerControl>(), 0, damage, ref blocked);
            target.audioManager.PlayBulletImpactSound();
        }
    }

    public void DisbaleGunMuzzle()
    {
        gunMuzzle.SetActive(false);
    }

    public void EnableGunMuzzleAfterDelay()
    {
        Invoke("EnableGunMuzzle", muzzleDelay);
    }

    void EnableGunMuzzle()
    {
        gunMuzzle.SetActive(true);
    }
}
