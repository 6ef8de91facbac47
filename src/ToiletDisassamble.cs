/*
 * Reacts only to the first wrench-tagged collision by playing a spanner sound, finishing a
 * tutorial step and, two seconds later, tweening the object to a set local position and rotation.
 * A player entering its trigger advances a different tutorial step.
 */
using UnityEngine;

public class ToiletDisassamble : MonoBehaviour {

	public Vector3 final_Position;
	public Vector3 final_Rotation;
	private AudioSource SpannerSound;
	/// <summary>
	/// Cleared on the first wrench hit, so later hits do nothing.
	/// </summary>
	bool firsttime = true;
	// Use this for initialization
	void Start () 
	{
		SpannerSound=GameObject.FindGameObjectWithTag ("SpannerSound").GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.collider.gameObject.tag ==Constants.TANK3D_TAG_Wrench&&firsttime) 
		{
			SpannerSound.Play ();
			firsttime=false;
			// The method is looked up by name, so renaming MoveFlush silently stops the move.
			Invoke("MoveFlush",2f);
			GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().finish_Toilet_tutorial ();
		}

		
		
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag ==Constants.TANK3D_TAG_PLAYER) 
		{
			GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().Toilet_tutorial_2 ();
		}
	}
	void MoveFlush()
	{
		LeanTween.moveLocal (gameObject, final_Position, 1f);
		LeanTween.rotateLocal (gameObject, final_Rotation, 1f);

	}
}
