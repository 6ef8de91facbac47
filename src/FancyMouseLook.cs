using UnityEngine;

public class FancyMouseLook : MonoBehaviour
{

	public float sensitivity= 10;		//How sensitive is the mouse 
	public bool invert = false;			//Should we invert the Y axis?

	void Update()
	{
		//Get the mouse movement on both axes
		Vector2 mouseAxis = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));

		//adjust our rotation based on horzontal mouse
		transform.Rotate(new Vector3(0, mouseAxis.x * sensitivity , 0) , Space.World);
		
		//adjust our rotation based on vertical mouse
		transform.Rotate(new Vector3(mouseAxis.y * (invert ? sensitivity : -sensitivity)  , 0 , 0), Space.Self);

	}
}
