// Stand-in for Unity's engine: Animator keeps its parameters and current state; clips and their
// events are engine data, so the host delivers animation events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal int hash;
        public float normalizedTime;
        public bool IsName(string name) { return Animator.StringToHash(name) == hash || Animator.StringToHash("Base Layer." + name) == hash; }
        public int shortNameHash { get { return hash; } }
        public int fullPathHash { get { return hash; } }
    }

    public struct AnimatorClipInfo
    {
        public float weight;
    }

    public class AnimationEvent
    {
        public int intParameter;
        public float floatParameter;
        public string stringParameter;
        public AnimatorClipInfo animatorClipInfo;
    }

    public class Animator : Behaviour
    {
        // Parameters are runtime state: an instantiated copy starts with its own, unset.
        [System.NonSerialized] Dictionary<int, float> floats = new Dictionary<int, float>();
        [System.NonSerialized] Dictionary<int, bool> bools = new Dictionary<int, bool>();
        [System.NonSerialized] Dictionary<int, int> ints = new Dictionary<int, int>();
        [System.NonSerialized] HashSet<int> triggers = new HashSet<int>();
        int state;
        float stateStart;
        /// <summary>The states the controller holds (none listed: every state is taken to exist).</summary>
        public List<string> states = new List<string>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        public float speed = 1f;

        /// <summary>
        /// These ids come from string.GetHashCode, not Unity's hash, so a numeric id taken from
        /// Unity won't match them.
        /// </summary>
        public static int StringToHash(string name) { return name.GetHashCode(); }

        public void SetFloat(string name, float value) { floats[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { floats[id] = value; }
        /// <summary>
        /// The damping arguments are ignored and the value is set at once; Unity eases the
        /// parameter toward the value over the damp time.
        /// </summary>
        public void SetFloat(int id, float value, float dampTime, float deltaTime) { floats[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float v; return floats.TryGetValue(id, out v) ? v : 0f; }
        public void SetBool(string name, bool value) { bools[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; return bools.TryGetValue(id, out v) && v; }
        public void SetInteger(string name, int value) { ints[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { ints[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { int v; return ints.TryGetValue(id, out v) ? v : 0; }
        /// <summary>
        /// A trigger stays set until ResetTrigger is called, because no transition consumes it here
        /// the way Unity's transitions do.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(StringToHash(name)); }
        public void SetTrigger(int id) { triggers.Add(id); }
        public void ResetTrigger(string name) { triggers.Remove(StringToHash(name)); }
        public bool IsTriggerSet(string name) { return triggers.Contains(StringToHash(name)); }

        public void Play(string stateName) { CrossFade(stateName, 0f); }
        public void CrossFade(string stateName, float transitionDuration) { CrossFade(StringToHash(stateName), transitionDuration); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { CrossFade(stateName, transitionDuration); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { CrossFade(stateName, transitionDuration); }
        /// <summary>
        /// The transition time is ignored, so the state changes at once with none of Unity's
        /// blending.
        /// </summary>
        public void CrossFade(int stateHash, float transitionDuration)
        {
            state = stateHash;
            stateStart = Time.time;
        }
        public bool HasState(int layerIndex, int stateID)
        {
            if (states.Count == 0) return true;
            foreach (string s in states) if (StringToHash(s) == stateID || StringToHash("Base Layer." + s) == stateID) return true;
            return false;
        }

        /// <summary>normalizedTime counts seconds of the state as if each clip were one second long.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { hash = state, normalizedTime = Time.time - stateStart };
        }
    }
}
