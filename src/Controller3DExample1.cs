using UnityEngine;

/// <summary>
/// The menu player: walks between its two places, unless its door overrides movement.
/// </summary>
public class Controller3DExample1 : MonoBehaviour
{
    public Vector3[] places = new Vector3[2];
    public float speed = 2f;
    int current = 0;

    public void togglePosition()
    {
        current = 1 - current;
    }

    void Update()
    {
        if (!GetComponentInChildren<EnterExitDoor>().overrideMovement)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, places[current], speed * Time.deltaTime);
        }
    }
}
