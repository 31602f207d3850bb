// Stand-in for Unity's Playables API: playables as nodes of a graph, script behaviours, frame data, exposed references.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public interface IExposedPropertyTable
    {
        void SetReferenceValue(PropertyName id, Object value);
        Object GetReferenceValue(PropertyName id, out bool idValid);
        void ClearReferenceValue(PropertyName id);
    }

    public struct PropertyName : IEquatable<PropertyName>
    {
        readonly string name;
        public PropertyName(string name) { this.name = name; }
        public static bool IsNullOrEmpty(PropertyName prop) => string.IsNullOrEmpty(prop.name);
        public bool Equals(PropertyName other) => name == other.name;
        public override bool Equals(object obj) => obj is PropertyName p && Equals(p);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name;
        public static implicit operator PropertyName(string name) => new PropertyName(name);
    }

    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        public PropertyName exposedName;
        public Object defaultValue;

        public T Resolve(IExposedPropertyTable resolver)
        {
            if (resolver != null)
            {
                var value = resolver.GetReferenceValue(exposedName, out bool valid);
                if (valid) return value as T;
            }
            return defaultValue as T;
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState { Paused = 0, Playing = 1, Delayed = 2 }
    public enum DirectorWrapMode { Hold = 0, Loop = 1, None = 2 }
    public enum DirectorUpdateMode { DSPClock = 0, GameTime = 1, UnscaledGameTime = 2, Manual = 3 }
    public enum PlayableTraversalMode { Mix = 0, Passthrough = 1 }
    public enum DataStreamType { Animation = 0, Audio = 1, Texture = 2, None = 3 }

    public interface IPlayable { PlayableHandle GetHandle(); }
    public interface IPlayableBehaviour { }
    public interface IPlayableAsset
    {
        Playable CreatePlayable(PlayableGraph graph, GameObject owner);
        double duration { get; }
        IEnumerable<PlayableBinding> outputs { get; }
    }
    public interface INotification { PropertyName id { get; } }
    public interface INotificationReceiver { void OnNotify(Playable origin, INotification notification, object context); }

    // A node of a graph: its inputs with weights, local time, duration, play state and script behaviour.
    public sealed class PlayableHandle
    {
        internal PlayableGraph graph;
        internal object behaviour;
        internal readonly List<Playable> inputs = new List<Playable>();
        internal readonly List<float> weights = new List<float>();
        internal readonly List<Playable> outputs = new List<Playable>();
        internal double time, duration = double.MaxValue, speed = 1;
        internal PlayState state = PlayState.Playing;
        internal bool valid = true;
        internal bool wasPlaying;
    }

    public struct FrameData
    {
        public enum EvaluationType { Evaluate, Playback }
        public float deltaTime { get; internal set; }
        public float weight { get; internal set; }
        public float effectiveWeight { get; internal set; }
        public double effectiveSpeed { get; internal set; }
        public EvaluationType evaluationType { get; internal set; }
        public PlayableOutput output { get; internal set; }
        public PlayState effectivePlayState { get; internal set; }
    }

    public struct Playable : IPlayable, IEquatable<Playable>
    {
        internal readonly PlayableHandle handle;
        internal Playable(PlayableHandle handle) { this.handle = handle; }
        public static Playable Null => default;
        public PlayableHandle GetHandle() => handle;
        public static Playable Create(PlayableGraph graph, int inputCount = 0) => graph.NewNode(null, inputCount);
        public bool Equals(Playable other) => handle == other.handle;
        public override bool Equals(object obj) => obj is Playable p && Equals(p);
        public override int GetHashCode() => handle?.GetHashCode() ?? 0;
        public static bool operator ==(Playable a, Playable b) => a.handle == b.handle;
        public static bool operator !=(Playable a, Playable b) => a.handle != b.handle;
    }

    public struct ScriptPlayable<T> : IPlayable, IEquatable<ScriptPlayable<T>> where T : class, IPlayableBehaviour, new()
    {
        readonly PlayableHandle handle;
        internal ScriptPlayable(PlayableHandle handle) { this.handle = handle; }
        public static ScriptPlayable<T> Null => default;
        public PlayableHandle GetHandle() => handle;

        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0) => Create(graph, new T(), inputCount);
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
        {
            // The template object itself becomes the behaviour here, so playables created from one
            // template share its fields, while Unity's ScriptPlayable gives each playable a clone
            // of the template.
            var behaviour = template ?? new T();
            var node = graph.NewNode(behaviour, inputCount);
            if (behaviour is PlayableBehaviour b) b.OnPlayableCreate(node);
            return new ScriptPlayable<T>(node.handle);
        }

        public T GetBehaviour() => handle?.behaviour as T;
        public bool Equals(ScriptPlayable<T> other) => handle == other.handle;
        public static implicit operator Playable(ScriptPlayable<T> playable) => new Playable(playable.handle);
        public static explicit operator ScriptPlayable<T>(Playable playable)
        {
            if (playable.handle != null && !(playable.handle.behaviour is T))
                throw new InvalidCastException($"Can't set handle: the playable is not a ScriptPlayable<{typeof(T).Name}>");
            return new ScriptPlayable<T>(playable.handle);
        }
    }

    public static class PlayableExtensions
    {
        static PlayableHandle H<U>(U p) where U : struct, IPlayable => p.GetHandle();
        public static bool IsNull<U>(this U playable) where U : struct, IPlayable => H(playable) == null;
        public static bool IsValid<U>(this U playable) where U : struct, IPlayable => H(playable) != null && H(playable).valid;
        /// <summary>
        /// Only flags the node invalid here: it stays in the graph's node list, so PlayableDirector
        /// still calls OnGraphStop on it, and no OnPlayableDestroy callback is made, while Unity
        /// removes the playable from its graph and notifies its behaviour.
        /// </summary>
        public static void Destroy<U>(this U playable) where U : struct, IPlayable { if (H(playable) != null) H(playable).valid = false; }
        public static PlayableGraph GetGraph<U>(this U playable) where U : struct, IPlayable => H(playable).graph;
        public static int GetInputCount<U>(this U playable) where U : struct, IPlayable => H(playable)?.inputs.Count ?? 0;
        public static void SetInputCount<U>(this U playable, int value) where U : struct, IPlayable
        {
            var h = H(playable);
            while (h.inputs.Count < value) { h.inputs.Add(Playable.Null); h.weights.Add(0); }
            while (h.inputs.Count > value) { h.inputs.RemoveAt(h.inputs.Count - 1); h.weights.RemoveAt(h.weights.Count - 1); }
        }
        public static Playable GetInput<U>(this U playable, int inputPort) where U : struct, IPlayable => H(playable).inputs[inputPort];
        public static float GetInputWeight<U>(this U playable, int inputIndex) where U : struct, IPlayable => H(playable).weights[inputIndex];
        public static void SetInputWeight<U>(this U playable, int inputIndex, float weight) where U : struct, IPlayable => H(playable).weights[inputIndex] = weight;
        public static void SetInputWeight<U, V>(this U playable, V input, float weight) where U : struct, IPlayable where V : struct, IPlayable
        {
            int i = H(playable).inputs.FindIndex(p => p.handle == H(input));
            if (i >= 0) H(playable).weights[i] = weight;
        }
        public static double GetTime<U>(this U playable) where U : struct, IPlayable => H(playable).time;
        public static void SetTime<U>(this U playable, double value) where U : struct, IPlayable => H(playable).time = value;
        public static double GetDuration<U>(this U playable) where U : struct, IPlayable => H(playable).duration;
        public static void SetDuration<U>(this U playable, double value) where U : struct, IPlayable => H(playable).duration = value;
        /// <summary>
        /// Speed, and the state set by Play and Pause below, are stored but nothing here reads
        /// them, while in Unity speed scales how fast a playable's local time advances and a paused
        /// playable stops advancing.
        /// </summary>
        public static void SetSpeed<U>(this U playable, double value) where U : struct, IPlayable => H(playable).speed = value;
        public static void Play<U>(this U playable) where U : struct, IPlayable => H(playable).state = PlayState.Playing;
        public static void Pause<U>(this U playable) where U : struct, IPlayable => H(playable).state = PlayState.Paused;
        public static bool IsDone<U>(this U playable) where U : struct, IPlayable => H(playable).time >= H(playable).duration;

        public static bool ConnectInput<U, V>(this U playable, int inputIndex, V sourcePlayable, int sourceOutputIndex, float weight = 0) where U : struct, IPlayable where V : struct, IPlayable
        {
            var h = H(playable);
            playable.SetInputCount(Math.Max(h.inputs.Count, inputIndex + 1));
            h.inputs[inputIndex] = new Playable(H(sourcePlayable));
            h.weights[inputIndex] = weight;
            H(sourcePlayable)?.outputs.Add(new Playable(h));
            return true;
        }

    }

    public struct PlayableOutput
    {
        internal object target;
        internal Playable source;
        public static PlayableOutput Null => default;
    }

    public struct PlayableBinding
    {
        public static readonly PlayableBinding[] None = new PlayableBinding[0];
        public string streamName { get; set; }
        public Object sourceObject { get; set; }
        public Type outputTargetType { get; set; }
    }

    public struct PlayableGraph
    {
        internal sealed class Data
        {
            public IExposedPropertyTable resolver;
            public readonly List<PlayableHandle> nodes = new List<PlayableHandle>();
            public bool playing, valid = true;
            public string name;
        }

        internal readonly Data data;
        PlayableGraph(Data data) { this.data = data; }

        public static PlayableGraph Create() => Create(null);
        public static PlayableGraph Create(string name) => new PlayableGraph(new Data { name = name });
        public IExposedPropertyTable GetResolver() => data?.resolver;
        public void SetResolver(IExposedPropertyTable resolver) => data.resolver = resolver;
        public bool IsValid() => data != null && data.valid;
        public bool IsPlaying() => data != null && data.playing;
        /// <summary>
        /// Play and Stop only set a flag here, while Unity evaluates a playing graph every frame;
        /// in this stub, evaluation happens only when PlayableDirector calls it.
        /// </summary>
        public void Play() => data.playing = true;
        public void Stop() => data.playing = false;
        /// <summary>
        /// Only flags the graph invalid and stopped here, while Unity also destroys every playable
        /// and output in the graph.
        /// </summary>
        public void Destroy() { if (data != null) { data.valid = false; data.playing = false; } }

        internal Playable NewNode(object behaviour, int inputCount)
        {
            var h = new PlayableHandle { graph = this, behaviour = behaviour };
            for (int i = 0; i < inputCount; i++) { h.inputs.Add(Playable.Null); h.weights.Add(0); }
            data.nodes.Add(h);
            return new Playable(h);
        }
    }

    public abstract class PlayableBehaviour : IPlayableBehaviour, ICloneable
    {
        public virtual void OnGraphStart(Playable playable) { }
        public virtual void OnGraphStop(Playable playable) { }
        public virtual void OnPlayableCreate(Playable playable) { }
        public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
        public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
        public virtual void PrepareFrame(Playable playable, FrameData info) { }
        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData) { }
        public virtual object Clone() => MemberwiseClone();
    }

    public abstract class PlayableAsset : ScriptableObject, IPlayableAsset
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
        public virtual double duration => double.PositiveInfinity;
        public virtual IEnumerable<PlayableBinding> outputs => PlayableBinding.None;
    }
}
