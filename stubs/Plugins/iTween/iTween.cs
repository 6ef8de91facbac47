// Stand-in for the iTween tweening plug-in: ScaleTo scales the object to the given scale over the
// given time through the engine stand-in's frame runner; a ping-pong loop goes back and forth until
// the object is gone.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum LoopType { none, loop, pingPong }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale, to = (Vector3)args["scale"];
        float time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f, elapsed = 0;
        LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        Host.EachFrame(() =>
        {
            if (!target) return false;
            elapsed += Time.deltaTime;
            float t = Mathf.Clamp01(elapsed / time);
            target.transform.localScale = from + (to - from) * t;
            if (t < 1) return true;
            if (loop == LoopType.none) return false;
            if (loop == LoopType.pingPong) { Vector3 f = from; from = to; to = f; }
            else target.transform.localScale = from;
            elapsed = 0;
            return true;
        });
    }
}
