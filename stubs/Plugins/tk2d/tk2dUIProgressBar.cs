// Stand-in for the tk2d plug-in's progress bar: holds its value, clamped to 0..1 as tk2d's bar
// does; nothing is drawn.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
    private float percent = 0f;

    public float Value
    {
        get { return percent; }
        set { percent = Mathf.Clamp01(value); }
    }
}
