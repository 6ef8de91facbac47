using UnityEngine;

public class RotateKnike : MonoBehaviour {

	public float rotateSpeed;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns by rotateSpeed degrees per frame around local x, so spin speed depends on frame
        // rate.
        transform.Rotate(Vector3.right * rotateSpeed);
    }	
}
