// Stand-in for the LeanTween tweening plug-in: each tween moves its value from where it is when it
// starts to the target over its time, frame by frame through the engine stand-in's frame runner.
using System;
using UnityEngine;

/// <summary>
/// Only these two curves exist here; LeanTween itself offers many more, such as its quad and
/// elastic eases.
/// </summary>
public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
    GameObject target;
    Action begin;
    Action<float> apply;
    float time, delay, elapsed;
    bool begun;
    LeanTweenType ease = LeanTweenType.linear;
    Action onComplete;

    internal LTDescr(GameObject target, float time, Action begin, Action<float> apply)
    {
        this.target = target;
        this.time = time;
        this.begin = begin;
        this.apply = apply;
        Host.EachFrame(Step);
    }

    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

    bool Step()
    {
        if (!target) return false;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return true;
        if (!begun) { begun = true; begin(); }
        float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
        apply(Ease(t));
        if (t < 1) return true;
        if (onComplete != null) onComplete();
        return false;
    }

    float Ease(float t)
    {
        if (ease != LeanTweenType.easeOutBack) return t;
        const float s = 1.70158f;
        t -= 1;
        return t * t * ((s + 1) * t + s) + 1;
    }
}

public static class LeanTween
{
    // The signed shortest turn from one angle to another, in degrees.
    static float Turn(float from, float to) { return ((to - from) % 360 + 540) % 360 - 180; }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return new LTDescr(go, time, () => from = go.transform.localPosition,
            t => go.transform.localPosition = from + (to - from) * t);
    }

    public static LTDescr moveLocalX(GameObject go, float to, float time)
    {
        float from = 0;
        return new LTDescr(go, time, () => from = go.transform.localPosition.x, t =>
        {
            Vector3 p = go.transform.localPosition;
            p.x = from + (to - from) * t;
            go.transform.localPosition = p;
        });
    }

    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return new LTDescr(go, time, () => from = go.transform.localEulerAngles, t =>
            go.transform.localEulerAngles = new Vector3(from.x + Turn(from.x, to.x) * t, from.y + Turn(from.y, to.y) * t, from.z + Turn(from.z, to.z) * t));
    }

    public static LTDescr rotateY(GameObject go, float to, float time) { return RotateAxis(go, true, to, time); }

    public static LTDescr rotateZ(GameObject go, float to, float time) { return RotateAxis(go, false, to, time); }

    static LTDescr RotateAxis(GameObject go, bool y, float to, float time)
    {
        Vector3 from = Vector3.zero;
        return new LTDescr(go, time, () => from = go.transform.localEulerAngles, t =>
        {
            Vector3 e = from;
            if (y) e.y += Turn(from.y, to) * t; else e.z += Turn(from.z, to) * t;
            go.transform.localEulerAngles = e;
        });
    }
}
