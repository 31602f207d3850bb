// Stands in for UnityEngine.Animator and its data (AnimatorStateInfo, AnimatorClipInfo, RuntimeAnimatorController,
// AnimatorOverrideController, StateMachineBehaviour): no pose is computed and no state machine is authored here, so the
// animator keeps its parameters and the state last played on each layer, whose time runs with Time.time over the length
// of the controller's clip of that name (1 second when it has none).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int m_FullPath, m_Name;
        internal float m_NormalizedTime, m_Length, m_Speed;

        public int shortNameHash => m_Name;
        public int nameHash => m_FullPath;
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
        public float speed => m_Speed;
        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == m_FullPath || h == m_Name;
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        internal float m_Weight;
        public AnimationClip clip => m_Clip;
        public float weight => m_Weight;
    }

    public class RuntimeAnimatorController : Object
    {
        internal List<AnimationClip> clips = new List<AnimationClip>();
        public virtual AnimationClip[] animationClips => clips.ToArray();
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Map<AnimationClip, AnimationClip> overrides = new Map<AnimationClip, AnimationClip>();

        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public int overridesCount => runtimeAnimatorController ? runtimeAnimatorController.animationClips.Length : 0;

        public AnimationClip this[string name]
        {
            get { AnimationClip o = Original(name); return o ? this[o] : null; }
            set { AnimationClip o = Original(name); if (o) this[o] = value; }
        }
        public AnimationClip this[AnimationClip clip]
        {
            get => overrides.TryGetValue(clip, out AnimationClip c) ? c : null;
            set { if (value) overrides[clip] = value; else overrides.Remove(clip); }
        }
        AnimationClip Original(string name)
        {
            if (!runtimeAnimatorController) return null;
            foreach (AnimationClip c in runtimeAnimatorController.animationClips) if (c && c.name == name) return c;
            return null;
        }
        public override AnimationClip[] animationClips
        {
            get
            {
                if (!runtimeAnimatorController) return new AnimationClip[0];
                AnimationClip[] a = runtimeAnimatorController.animationClips;
                for (int i = 0; i < a.Length; i++) a[i] = this[a[i]] ?? a[i];
                return a;
            }
        }
        public void GetOverrides(List<KeyValuePair<AnimationClip, AnimationClip>> list)
        {
            list.Clear();
            if (runtimeAnimatorController)
                foreach (AnimationClip c in runtimeAnimatorController.animationClips) list.Add(new KeyValuePair<AnimationClip, AnimationClip>(c, this[c]));
        }
        public void ApplyOverrides(IList<KeyValuePair<AnimationClip, AnimationClip>> list)
        {
            foreach (var kv in list) this[kv.Key] = kv.Value;
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        class State { public int hash; public float start; public string name; public AnimationClip clip; }

        // Parameters and states are run-time data: a copy made by Instantiate starts without them.
        [NonSerialized] readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, State> states = new Dictionary<int, State>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }

        // The engine's hash of a state or parameter name (CRC-32 of its UTF-8 bytes).
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        T Param<T>(int id) => parameters.TryGetValue(id, out object v) && v is T t ? t : default;
        /// <summary>
        /// A trigger stays true here until ResetTrigger, since no transition runs to consume it. In
        /// Unity, a transition that uses a trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void SetTrigger(int id) => parameters[id] = true;
        public void ResetTrigger(string name) => parameters[StringToHash(name)] = false;
        public void ResetTrigger(int id) => parameters[id] = false;
        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => parameters[id] = value;
        public bool GetBool(string name) => Param<bool>(StringToHash(name));
        public bool GetBool(int id) => Param<bool>(id);
        public void SetInteger(string name, int value) => parameters[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => parameters[id] = value;
        public int GetInteger(string name) => Param<int>(StringToHash(name));
        public int GetInteger(int id) => Param<int>(id);
        public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => parameters[id] = value;
        /// <summary>
        /// dampTime and deltaTime are ignored here and the value is set at once. Unity moves the
        /// parameter toward the value over time, damped by dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public float GetFloat(string name) => Param<float>(StringToHash(name));
        public float GetFloat(int id) => Param<float>(id);

        public void Play(string stateName) => Play(StringToHash(ShortName(stateName)), -1, float.NegativeInfinity, stateName);
        public void Play(string stateName, int layer) => Play(StringToHash(ShortName(stateName)), layer, float.NegativeInfinity, stateName);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(ShortName(stateName)), layer, normalizedTime, stateName);
        public void Play(int stateNameHash) => Play(stateNameHash, -1, float.NegativeInfinity, null);
        public void Play(int stateNameHash, int layer) => Play(stateNameHash, layer, float.NegativeInfinity, null);
        public void Play(int stateNameHash, int layer, float normalizedTime) => Play(stateNameHash, layer, normalizedTime, null);
        /// <summary>
        /// The transition duration and time offset are ignored here, so the state jumps at once to
        /// its start. Unity blends into the state over fixedTransitionDuration seconds, starting
        /// from fixedTimeOffset.
        /// </summary>
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f) => Play(stateName, layer, 0f);
        public void CrossFadeInFixedTime(int stateHashName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f) => Play(stateHashName, layer, 0f);

        static string ShortName(string s) { int i = s.LastIndexOf('.'); return i < 0 ? s : s.Substring(i + 1); }

        void Play(int hash, int layer, float normalizedTime, string name)
        {
            // A layer of -1 always means layer 0 here, while in Unity it picks the first layer
            // that holds the state. The new state also takes effect at once here, whereas Unity
            // switches on its next update.
            if (layer < 0) layer = 0;
            AnimationClip clip = null;
            if (runtimeAnimatorController)
                foreach (AnimationClip c in runtimeAnimatorController.animationClips)
                    if (c && (name != null ? c.name == ShortName(name) : StringToHash(c.name) == hash)) clip = c;
            var s = new State { hash = hash, clip = clip, start = Time.time, name = name != null ? ShortName(name) : clip ? clip.name : null };
            if (!float.IsNegativeInfinity(normalizedTime)) s.start -= normalizedTime * Length(s) / Math.Max(speed, 1e-6f);
            states[layer] = s;
        }

        static float Length(State s) => s.clip && s.clip.length > 0f ? s.clip.length : 1f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!states.TryGetValue(layerIndex, out State s)) return new AnimatorStateInfo { m_Length = 1f, m_Speed = speed };
            float len = Length(s);
            return new AnimatorStateInfo
            {
                m_Name = s.hash, m_FullPath = s.name != null ? StringToHash(GetLayerName(layerIndex) + "." + s.name) : s.hash, m_Length = len, m_Speed = speed,
                m_NormalizedTime = (Time.time - s.start) * speed / len
            };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default;
        /// <summary>
        /// This is always false here, and there is never a next state, because nothing blends.
        /// Unity reports true while a cross-fade runs.
        /// </summary>
        public bool IsInTransition(int layerIndex) => false;
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
            => states.TryGetValue(layerIndex, out State s) && s.clip ? new[] { new AnimatorClipInfo { m_Clip = s.clip, m_Weight = 1f } } : new AnimatorClipInfo[0];

        /// <summary>
        /// Layers other than the base get made-up names here. Unity hashes the name authored for
        /// each layer, so the full-path hashes of those layers differ from Unity's.
        /// </summary>
        static string GetLayerName(int layerIndex) => layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex;

        // State machine behaviours come from an authored controller; none is authored here.
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new T[0];

        public void Rebind() { parameters.Clear(); states.Clear(); }
        public void Update(float deltaTime) { foreach (State s in states.Values) s.start -= deltaTime; }
    }
}
