using System;
using UnityEngine;

/// <summary>
/// Moves a screen between the local positions it holds (e.g. 0 on screen, 1 off screen).
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
    public Vector3[] positions;
    public float time = .5f;

    /// <summary>
    /// Tweens to the index-th position after the delay, with an overshoot when bounce is set, then
    /// calls onComplete.
    /// </summary>
    public void MoveToPostion(int index, bool bounce = true, float delay = 0, Action onComplete = null)
    {
        LeanTween.moveLocal(gameObject, positions[index], time).setDelay(delay)
            .setEase(bounce ? LeanTweenType.easeOutBack : LeanTweenType.linear).setOnComplete(onComplete);
    }
}
