using UnityEngine;

/// <summary>
/// On the main camera: its places, one per camera angle a level may ask for.
/// </summary>
public class CameraSecondOption : MonoBehaviour
{
    public Transform[] angles;

    public void setCamAngle()
    {
        transform.position = angles[Constants.SelectedCamAngle].position;
        transform.rotation = angles[Constants.SelectedCamAngle].rotation;
    }
}
