/*
 * Counts hammer or rod hits down from Wall_Strenght, each hit playing a sound and spawning an
 * effect at the contact. After strength reaches zero, the next collision of any kind frees the
 * rigidbody, disables this script and finishes two tutorial steps.
 */
using UnityEngine;

public class Wallbreak : MonoBehaviour {
	
	private GameObject Effect;
	private AudioSource wall_break_sound;
	public float Wall_Strenght = 3;
	// Use this for initialization
	void Start () 
	{
		wall_break_sound = GameObject.FindGameObjectWithTag ("WallBreakSound").GetComponent<AudioSource> ();
		GetComponent<Rigidbody>().inertiaTensor = new Vector3(1,1,1);
		Effect =(GameObject) Resources.Load("particleEffects/HammerEffect", typeof(GameObject));

		
	}
	void OnCollisionEnter(Collision col)
	{
		// This check runs before the decrement, so with strength 3 the third hit brings it to 0
		// and the wall breaks on the collision after that.
		if (Wall_Strenght <= 0 && enabled) 
		{
			gameObject.GetComponent<Rigidbody>().isKinematic=false;
			// Unity still delivers collisions to disabled scripts, so the enabled test above is
			// what stops this block from repeating.
			GetComponent<Wallbreak> ().enabled=false;
			GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().finish_Rod_tutorial ();
			GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().finish_Hammer_tutorial ();
		}
		if (col.collider.gameObject.tag ==Constants.TANK3D_TAG_HAMMER ||col.collider.gameObject.tag ==Constants.TANK3D_TAG_ROD ) 
		{
			wall_break_sound.Play ();

			var clone = Instantiate(Effect);
			clone.transform.position=col.contacts[0].point;
			
			Wall_Strenght--;
		}
		
		
	}
	void OnTriggerEnter(Collider col)
	{
		// The hint shows only while the wall still has strength left.
		if (col.gameObject.tag ==Constants.TANK3D_TAG_PLAYER&& Wall_Strenght > 0) 
		{
			GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().Hammer_tutorial_2 ();
		}
	}
}
