// Stand-in for Unity's engine: the frame runner. Not Unity API: the host program and the tests drive
// the scene through it (frames of 1/60 s, Start before a behaviour's first Update, Update and
// LateUpdate, coroutines, due Invokes, per-frame actions such as tweens, deferred destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object waitingOn;
        internal float resumeAt;
        internal bool done;
    }

    public static class Host
    {
        public const float FrameTime = 1f / 60f;
        internal static List<GameObject> Objects = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Invocation> invokes = new List<Invocation>();
        static List<Func<bool>> frameActions = new List<Func<bool>>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingLevel;
        static List<Component> loading;
        public static int frameCount;

        /// <summary>The host's handler for Application.LoadLevel, run at the end of the frame.</summary>
        public static Action<string> LevelLoader;

        class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

        public static IEnumerable<GameObject> Scene { get { return Objects.ToArray(); } }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Step()
        {
            // Every frame has the same length, so deltaTime is exactly 1/60 s times timeScale; in
            // Unity it is the measured length of each frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += FrameTime;
            frameCount++;
            var behaviours = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
            // Only Start, Update and LateUpdate are called each frame, and FixedUpdate never runs
            // here; Unity calls FixedUpdate at each fixed physics step.
            foreach (Behaviour b in behaviours)
                if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Call(b, "Start", null, false); }
            foreach (Behaviour b in behaviours)
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "Update", null, false);
            foreach (Behaviour b in behaviours)
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "LateUpdate", null, false);
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.time + 1e-4f || !invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.due += i.repeat; else invokes.Remove(i);
                Call(i.owner, i.method, null, false);
            }
            // Coroutines resume after LateUpdate and after due Invokes; in Unity a coroutine
            // waiting on null or WaitForSeconds resumes after Update and before LateUpdate.
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && Ready(c)) Advance(c);
            coroutines.RemoveAll(c => c.done);
            // Bodies move once per frame by their velocity and constant force only, with no
            // gravity, drag or collision response; Unity's physics steps at fixedDeltaTime and
            // applies all of these.
            foreach (Rigidbody r in Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToArray())
            {
                if (r.isKinematic) continue;
                ConstantForce f = r.GetComponent<ConstantForce>();
                if (f != null && f.enabled) r.velocity += (f.force + r.transform.TransformDirection(f.relativeForce)) / r.mass * Time.deltaTime;
                r.transform.position += r.velocity * Time.deltaTime;
            }
            foreach (Func<bool> action in frameActions.ToArray())
                if (!action()) frameActions.Remove(action);
            foreach (var d in destroys.ToArray())
                if (d.Value <= Time.time + 1e-4f) { destroys.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            if (pendingLevel != null && LevelLoader != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LevelLoader(level);
            }
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>Empties the scene; keepPersistent keeps DontDestroyOnLoad objects, as a level load does.</summary>
        public static void Reset(bool keepPersistent)
        {
            foreach (GameObject go in Objects.ToArray())
                if (!(keepPersistent && go.transform.root.gameObject.persistent) && go.transform.parent == null) DestroyNow(go);
            destroys.Clear();
            pendingLevel = null;
            if (!keepPersistent)
            {
                Objects.Clear();
                coroutines.Clear();
                invokes.Clear();
                frameActions.Clear();
                Time.time = Time.unscaledTime = 0f;
                Time.timeScale = 1f;
                Input.Reset();
                Resources.Clear();
            }
        }

        /// <summary>Takes a GameObject out of the scene to serve as a prefab for Instantiate.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants())
            {
                t.gameObject.isPrefab = true;
                Objects.Remove(t.gameObject);
            }
            return go;
        }

        /// <summary>Calls action every frame until it answers false (tweens and the like).</summary>
        public static void EachFrame(Func<bool> action) { frameActions.Add(action); }

        /// <summary>Host: delivers a contact from b to a (OnCollisionEnter on a's scripts, disabled ones too, as in Unity).</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            var collision = new Collision { collider = ColliderOf(b) };
            // The single contact point is b's position, not a point where the two surfaces touch
            // as Unity reports it; b is given a BoxCollider if it has no collider.
            collision.contacts = new[] { new ContactPoint { point = b.transform.position, otherCollider = collision.collider } };
            foreach (Component c in a.components.ToArray())
                if (c is MonoBehaviour) Call(c, "OnCollisionEnter", collision, true);
        }

        /// <summary>Host: delivers a trigger contact from b to a (OnTriggerEnter on a's scripts).</summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            Collider other = ColliderOf(b);
            foreach (Component c in a.components.ToArray())
                if (c is MonoBehaviour) Call(c, "OnTriggerEnter", other, true);
        }

        static Collider ColliderOf(GameObject go) { return go.GetComponent<Collider>() ?? go.AddComponent<BoxCollider>(); }

        internal static void RequestLevel(string name) { pendingLevel = name; }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            methods[key] = m;
            return m;
        }

        // Calls a message method by name; a coroutine method is started as a coroutine.
        internal static bool Call(Component target, string name, object value, bool passValue)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { ConvertArg(value, m.GetParameters()[0].ParameterType) };
            object result;
            try { result = m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
            if (result is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)result, name);
            return true;
        }

        static object ConvertArg(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return Convert.ChangeType(value, type);
            return value;
        }

        /// <summary>Builds a scene: Awake and OnEnable come once all of it is built and wired, as when Unity loads a scene.</summary>
        public static void Load(Action build)
        {
            loading = new List<Component>();
            try { build(); }
            finally
            {
                List<Component> built = loading;
                loading = null;
                foreach (Component c in built)
                    if (!c.destroyed && c.gameObject.activeInHierarchy && Objects.Contains(c.gameObject)) Awaken(c);
            }
        }

        internal static void Awaken(Component c)
        {
            var b = c as Behaviour;
            if (b == null || b.awoken) return;
            if (loading != null) { loading.Add(b); return; }
            b.awoken = true;
            Call(b, "Awake", null, false);
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "OnEnable", null, false);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Transform t in go.transform.SelfAndDescendants())
            {
                if (t.gameObject != go && !t.gameObject.activeSelf) continue;
                foreach (Component c in t.gameObject.components.ToArray())
                {
                    var b = c as Behaviour;
                    if (b == null || !Objects.Contains(t.gameObject)) continue;
                    if (nowActive) { if (!b.awoken) Awaken(b); else if (b.enabled) Call(b, "OnEnable", null, false); }
                    else if (b.awoken && b.enabled) Call(b, "OnDisable", null, false);
                }
                if (!nowActive) coroutines.RemoveAll(co => co.owner.gameObject == t.gameObject);
            }
        }

        internal static void DestroyLater(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse())
                {
                    foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
                    t.gameObject.destroyed = true;
                    Objects.Remove(t.gameObject);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            var b = c as Behaviour;
            if (b != null && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null, false);
                Call(b, "OnDestroy", null, false);
            }
            c.destroyed = true;
            coroutines.RemoveAll(co => co.owner == c);
            invokes.RemoveAll(i => i.owner == c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == owner && i.method == method);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToArray())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static bool Ready(Coroutine c)
        {
            object w = c.waitingOn;
            if (w is WaitForSeconds) return Time.time + 1e-4f >= c.resumeAt;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is WWW) ((WWW)w).Wait();  // frames stand still until the answer comes
            // Any other yielded value resumes in the next frame, WaitForEndOfFrame and
            // WaitForFixedUpdate included; Unity resumes those at the end of the same frame or
            // after the next physics step.
            return true;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            object w = c.routine.Current;
            if (w is IEnumerator) w = StartCoroutine(c.owner, (IEnumerator)w, null);
            c.waitingOn = w;
            if (w is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)w).seconds;
        }
    }

    public static class Time
    {
        public static float time, deltaTime = Host.FrameTime, timeScale = 1f, unscaledTime;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// This counts frame time, not wall-clock time: it grows by 1/60 s per frame however fast
        /// the frames run, unlike Unity's real-time clock.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        /// <summary>
        /// Always 1/60 s here; Unity gives the measured length of the frame.
        /// </summary>
        public static float unscaledDeltaTime { get { return Host.FrameTime; } }
        public static int frameCount { get { return Host.frameCount; } }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
