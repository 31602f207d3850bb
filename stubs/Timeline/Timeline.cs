// Stand-in for Unity's Timeline package: TimelineAsset, TrackAsset, TimelineClip, markers and signals, track attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    [Flags]
    public enum ClipCaps { None = 0, Looping = 1, Extrapolation = 2, ClipIn = 4, SpeedMultiplier = 8, Blending = 16, AutoScale = 40, All = -1 }

    public interface ITimelineClipAsset { ClipCaps clipCaps { get; } }
    public interface IPropertyCollector { }
    public interface IMarker { double time { get; set; } TrackAsset parent { get; } }
    public interface ITimeControl { void SetTime(double time); void OnControlTimeStart(); void OnControlTimeStop(); }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TrackClipTypeAttribute : Attribute
    {
        public readonly Type inspectedType;
        public readonly bool allowAutoCreate;
        public TrackClipTypeAttribute(Type clipClass) { inspectedType = clipClass; allowAutoCreate = true; }
        public TrackClipTypeAttribute(Type clipClass, bool allowAutoCreate) { inspectedType = clipClass; this.allowAutoCreate = allowAutoCreate; }
    }

    public enum TrackBindingFlags { None = 0, AllowCreateComponent = 1, All = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackBindingTypeAttribute : Attribute
    {
        public readonly Type type;
        public readonly TrackBindingFlags flags;
        public TrackBindingTypeAttribute(Type type) { this.type = type; flags = TrackBindingFlags.All; }
        public TrackBindingTypeAttribute(Type type, TrackBindingFlags flags) { this.type = type; this.flags = flags; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColorAttribute : Attribute
    {
        public Color color { get; }
        public TrackColorAttribute(float r, float g, float b) { color = new Color(r, g, b); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class HideInMenuAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class CustomStyleAttribute : Attribute { public readonly string ussStyle; public CustomStyleAttribute(string ussStyle) { this.ussStyle = ussStyle; } }

    [Serializable]
    public class TimelineClip
    {
        public Object asset { get; set; }
        public double start { get; set; }
        public double duration { get; set; } = 5;
        public double end => start + duration;
        public double clipIn { get; set; }
        public double timeScale { get; set; } = 1;
        public string displayName { get; set; }
    }

    public abstract class Marker : ScriptableObject, IMarker
    {
        public double time { get; set; }
        public TrackAsset parent { get; internal set; }
    }

    public class SignalAsset : ScriptableObject { }

    public class SignalEmitter : Marker, INotification
    {
        public SignalAsset asset { get; set; }
        PropertyName INotification.id => new PropertyName(asset != null ? asset.name : name);
    }

    public class SignalReceiver : MonoBehaviour, INotificationReceiver
    {
        /// <summary>
        /// No member of this stub ever adds to this dictionary, so OnNotify below never invokes a
        /// reaction. In Timeline, SignalReceiver lets reactions be added through AddReaction or the
        /// Inspector, and it invokes the UnityEvent that matches the emitter's signal asset.
        /// </summary>
        readonly Dictionary<SignalAsset, Events.UnityEvent> reactions = new Dictionary<SignalAsset, Events.UnityEvent>();
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            if (notification is SignalEmitter e && e.asset != null && reactions.TryGetValue(e.asset, out var r)) r?.Invoke();
        }
    }

    public abstract class TrackAsset : PlayableAsset
    {
        readonly List<TimelineClip> m_Clips = new List<TimelineClip>();
        readonly List<IMarker> m_Markers = new List<IMarker>();
        readonly List<TrackAsset> m_Children = new List<TrackAsset>();
        public bool muted { get; set; }
        public bool mutedInHierarchy => muted || (parent is TrackAsset t && t.mutedInHierarchy);
        public bool locked { get; set; }
        public PlayableAsset parent { get; internal set; }
        public TimelineAsset timelineAsset => parent as TimelineAsset ?? (parent as TrackAsset)?.timelineAsset;
        public bool isEmpty => m_Clips.Count == 0 && m_Markers.Count == 0;
        public double start => m_Clips.Count == 0 ? 0 : m_Clips.Min(c => c.start);
        public double end => m_Clips.Count == 0 ? 0 : m_Clips.Max(c => c.end);
        public override double duration => end;

        public IEnumerable<TimelineClip> GetClips() => m_Clips;
        public IEnumerable<TrackAsset> GetChildTracks() => m_Children;
        public IEnumerable<IMarker> GetMarkers() => m_Markers;

        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount) => Playable.Create(graph, inputCount);
        public override Playable CreatePlayable(PlayableGraph graph, GameObject go) => Playable.Null;
        public virtual void GatherProperties(PlayableDirector director, IPropertyCollector driver) { }

        public override IEnumerable<PlayableBinding> outputs
        {
            get
            {
                var binding = GetType().GetCustomAttributes(typeof(TrackBindingTypeAttribute), true).FirstOrDefault() as TrackBindingTypeAttribute;
                yield return new PlayableBinding { streamName = name, sourceObject = this, outputTargetType = binding?.type };
            }
        }

        internal void AddChild(TrackAsset t) { t.parent = this; m_Children.Add(t); }
    }

    public class TimelineAsset : PlayableAsset, ITimelineClipAsset
    {
        public enum DurationMode { BasedOnClips, FixedLength }
        readonly List<TrackAsset> m_Tracks = new List<TrackAsset>();
        public DurationMode durationMode { get; set; }
        public double fixedDuration { get; set; }
        public ClipCaps clipCaps => ClipCaps.All;
        public override double duration => durationMode == DurationMode.FixedLength ? fixedDuration
            : AllTracks().Select(t => Math.Max(t.end, t.GetMarkers().Select(m => m.time).DefaultIfEmpty(0).Max())).DefaultIfEmpty(0).Max();
        public int outputTrackCount => GetOutputTracks().Count();

        IEnumerable<TrackAsset> AllTracks() => m_Tracks.SelectMany(Flatten);
        static IEnumerable<TrackAsset> Flatten(TrackAsset t) => new[] { t }.Concat(t.GetChildTracks().SelectMany(Flatten));

        public IEnumerable<TrackAsset> GetOutputTracks() => AllTracks().Where(t => !(t is GroupTrack));
        public override IEnumerable<PlayableBinding> outputs => GetOutputTracks().SelectMany(t => t.outputs);

        public T CreateTrack<T>(TrackAsset parent, string name) where T : TrackAsset, new()
        {
            var track = ScriptableObject.CreateInstance<T>();
            track.name = name;
            if (parent != null) parent.AddChild(track);
            else { track.parent = this; m_Tracks.Add(track); }
            return track;
        }
        public T CreateTrack<T>(string name) where T : TrackAsset, new() => CreateTrack<T>(null, name);
        public T CreateTrack<T>() where T : TrackAsset, new() => CreateTrack<T>(null, typeof(T).Name);
        /// <summary>
        /// This gives a plain playable with one input per output track and builds no track
        /// playables, so clips never play. In Timeline, this method builds a TimelinePlayable that
        /// creates and schedules the playables of the output tracks.
        /// </summary>
        public override Playable CreatePlayable(PlayableGraph graph, GameObject go) => Playable.Create(graph, outputTrackCount);
    }

    public class GroupTrack : TrackAsset { }
    public class PlayableTrack : TrackAsset { }
    [TrackBindingType(typeof(GameObject))] public class ActivationTrack : TrackAsset { }
    [TrackBindingType(typeof(Animator))] public class AnimationTrack : TrackAsset { }
    [TrackBindingType(typeof(AudioSource))] public class AudioTrack : TrackAsset { }
    public class ControlTrack : TrackAsset { }
    public class SignalTrack : TrackAsset { }
    public class MarkerTrack : TrackAsset { }
}
