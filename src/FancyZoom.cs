using UnityEngine;

// This script allows us to zoom from a "from" position to a "to" position using the mouse wheel.

public class FancyZoom : MonoBehaviour 
{
	public bool invert = false;					//Should we invert the direction we zoom?
	public float sensitivity = 1.0f;	//How sensitive the mouse wheel is. 
	/// <summary>
	/// zoomIn and zoomOut are localPosition values in the parent's space.
	/// </summary>
	public Vector3 zoomIn;				//This is the position you want to move toward when scrolling up
	public Vector3 zoomOut;				//This is the position you want to move toward when scrolling down

	void Update() 
	{
		//Get the mouse wheel value
		float mouseWheel = Input.GetAxis ("Mouse ScrollWheel") * (invert ? -1 : 1);

		//Move the transform toward it’s zoomIn/zoomOut position, using 
		//a speed that’s the formula in the next row down
		transform.localPosition = Vector3.MoveTowards(
			transform.localPosition,      //The current position of the object
			mouseWheel != 0 ? (mouseWheel > 0 ? zoomIn : zoomOut) : transform.localPosition, //zoomIn == positive, zoomOut == negative
			//Speed:
			sensitivity * Mathf.Abs(mouseWheel));
	}

	//Draw Gizmos when selected: this is optional, but it can help visualize your zoom positions in the editor
	void OnDrawGizmosSelected() 
	{
		Gizmos.color = Color.cyan;

		// Converts through the parent, so the object needs a parent for these gizmos to draw.
		Gizmos.DrawSphere(transform.parent.TransformPoint(zoomIn), 0.1f);
		Gizmos.DrawSphere(transform.parent.TransformPoint(zoomOut), 0.1f);
		Gizmos.DrawLine(transform.parent.TransformPoint(zoomIn), transform.parent.TransformPoint(zoomOut));
	}
}
