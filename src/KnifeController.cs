/*
 * Drives a thrown knife. On start it reads the player's knife target. If there is one, it switches
 * to the knife's own camera, pauses player control and turns toward the target every frame. Any
 * collision, or a five-second timer, destroys the knife and gives control and the main camera back
 * to the player.
 */
using UnityEngine;
using JalriTec;

public class KnifeController : MonoBehaviour {

    public GameObject body;
    public GameObject explosionParticle;

    public bool IsBullet;
    
    public float damage = 3;
    public float timeOut = 5;
    public GameObject myTarget;

    public GameObject myCamera;

    void Start()
    {
        // Timeout: if nothing is hit within five seconds, the knife is removed and player control
        // comes back.
        Invoke("DestroyBullet", 5f);
        myTarget = FindObjectOfType<PlayerControl>().knifeTarget;
        CheckTarget();
        rigidBody = GetComponent<Rigidbody>();
    }

    private Rigidbody rigidBody;

    public void CheckTarget()
    {
        // While a target exists, player input and the main camera stay off until an NPC hit or
        // DestroyBullet turns them back on.
        if(myTarget!=null)
        {
            FindObjectOfType<PlayerControl>().enabled = false;
            FindObjectOfType<PlayerControl>().mainCamera.SetActive(false);
            myCamera.SetActive(true);
        }
        else
        {
            myCamera.SetActive(false);
        }
    }

    void Update()
    {
        if (myTarget != null)
        {
            Vector3 targetPos = myTarget.transform.position;
            // Aims at a fixed height of 1.3, whatever the target's own height.
            targetPos.y = 1.3f;
            Quaternion toRotation = Quaternion.LookRotation(targetPos - transform.position);
            // The factor is large: at 60 frames per second it is about 8.3, and Slerp clamps it to
            // 1, so the knife faces the target fully every frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * 500);
        }
    }
    
    void OnCollisionEnter(Collision target)
	{
		if(target.gameObject.tag.Equals("NPC"))
		{
            GameObject.Find("BulletImpactSound").GetComponent<AudioSource>().Play();

            target.gameObject.GetComponent<NPCScript>().EnemyHitWithKnife();
            Instantiate(Resources.Load("particleEffects/BloodSplatEffect"), target.transform.position, Quaternion.identity);

            Destroy(gameObject);

            FindObjectOfType<PlayerControl>().enabled = true;
            FindObjectOfType<PlayerControl>().mainCamera.SetActive(true);

        }

		
		if (target.gameObject.tag.Equals("Door")) {
			
			int randomChance = Random.Range(0,30);
			
			if(randomChance<15)
			{

			}
		}

        // Every collision reaches this line, NPC and door hits included, so any contact ends the
        // flight.
        DestroyBullet();
    }

	void KillObject()
	{
		// try and find an emitter in the current object, then set it to stop emitting particles
		ParticleEmitter emitter = gameObject.GetComponentInChildren<ParticleEmitter>();
		
		if (emitter != null)
		{
			emitter.emit = false;
		}
		
		// try and find a particle animator, we want particles to keep animating after we destroy our emitter
		// so they look natural
		ParticleAnimator animator = gameObject.GetComponentInChildren<ParticleAnimator>();
		
		if (animator != null)
		{
			animator.autodestruct = true;
		}
		
		// remove any linked children
		transform.DetachChildren();
		
		// finally destroy ourself
		Destroy(gameObject);
	}

    /// <summary>
    /// Runs from both the timer and collisions, whether or not a target switched cameras, so
    /// control is always handed back.
    /// </summary>
    void DestroyBullet()
    {
        FindObjectOfType<PlayerControl>().enabled = true;
        FindObjectOfType<PlayerControl>().mainCamera.SetActive(true);
        Destroy(gameObject);
    }
}
