// Stand-in for the tk2d UI toolkit's scrollable area: holds its scroll position (0 to 1).
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float Value;

    // Sets the scroll position without telling the area's listeners.
    public void SetScrollPercentWithoutEvent(float percent)
    {
        Value = Mathf.Clamp01(percent);
    }
}
