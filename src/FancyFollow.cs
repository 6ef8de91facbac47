using UnityEngine;

// This simple follow script allows you to pick different rates for
// positional and rotational easing.  


public class FancyFollow : MonoBehaviour
{
	public Transform target;				//This is the target Transform we want to follow
	public float positionTime = 1.0f;		//This is how long it takes to move “toward” the target's position.  
	public float rotationTime = 1.0f;		//This is how long it takes to turn “toward” the target's rotation.  

	void Update() 
	{
		// Each frame closes deltaTime/positionTime of the remaining gap, about 1/60 at 60 fps with
		// 1.0, so it eases in without quite arriving. Lerp clamps t at 1, so a time shorter than a
		// frame snaps.
		transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime / positionTime);
		transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.deltaTime / rotationTime);
	}
}
