// Stand-in for Unity's PlayableDirector: plays a playable asset (a timeline: track mixers and clip playables) on the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Timeline;

namespace UnityEngine.Playables
{
    public class PlayableDirector : MonoBehaviour, IExposedPropertyTable
    {
        public PlayableAsset playableAsset { get => m_PlayableAsset; set { m_PlayableAsset = value; RebuildGraph(); } }
        [SerializeField] PlayableAsset m_PlayableAsset;
        public DirectorWrapMode extrapolationMode { get; set; } = DirectorWrapMode.None;
        public DirectorUpdateMode timeUpdateMode { get; set; } = DirectorUpdateMode.GameTime;
        public bool playOnAwake { get; set; } = true;
        public double initialTime { get; set; }
        public double time { get => m_Time; set { m_Time = value; } }
        public double duration => m_PlayableAsset != null && !double.IsInfinity(m_PlayableAsset.duration) ? m_PlayableAsset.duration : 0;
        public PlayState state { get; private set; } = PlayState.Paused;

        public event Action<PlayableDirector> played, paused, stopped;

        double m_Time, m_LastTime = -1;
        PlayableGraph m_Graph;
        bool m_Built;
        readonly Dictionary<Object, Object> m_Bindings = new Dictionary<Object, Object>();
        readonly Dictionary<PropertyName, Object> m_References = new Dictionary<PropertyName, Object>();
        readonly List<(TrackAsset track, Playable mixer, List<TimelineClip> clips, List<Playable> inputs)> m_Tracks = new List<(TrackAsset, Playable, List<TimelineClip>, List<Playable>)>();

        void Awake() { if (playOnAwake && m_PlayableAsset != null) Play(); }

        public void SetGenericBinding(Object key, Object value) { if (key != null) m_Bindings[key] = value; }
        public Object GetGenericBinding(Object key) => key != null && m_Bindings.TryGetValue(key, out var v) ? v : null;
        public void SetReferenceValue(PropertyName id, Object value) => m_References[id] = value;
        public Object GetReferenceValue(PropertyName id, out bool idValid) { idValid = m_References.TryGetValue(id, out var v); return v; }
        public void ClearReferenceValue(PropertyName id) => m_References.Remove(id);

        /// <summary>
        /// Only tears the graph down here and nothing is built until the next Play or Evaluate,
        /// while Unity's RebuildGraph builds the new graph at once.
        /// </summary>
        public void RebuildGraph()
        {
            if (m_Built) StopGraph();
            m_Built = false;
        }

        void Build()
        {
            m_Graph = PlayableGraph.Create(name);
            m_Graph.SetResolver(this);
            m_Tracks.Clear();
            if (m_PlayableAsset is TimelineAsset timeline)
            {
                foreach (var track in timeline.GetOutputTracks())
                {
                    if (track.muted) continue;
                    var clips = track.GetClips().ToList();
                    var mixer = track.CreateTrackMixer(m_Graph, gameObject, clips.Count);
                    var inputs = new List<Playable>();
                    for (int i = 0; i < clips.Count; i++)
                    {
                        var clipPlayable = clips[i].asset is PlayableAsset pa ? pa.CreatePlayable(m_Graph, gameObject) : Playable.Create(m_Graph);
                        if (clipPlayable.IsNull()) clipPlayable = Playable.Create(m_Graph);
                        clipPlayable.SetDuration(clips[i].duration);
                        mixer.ConnectInput(i, clipPlayable, 0, 0);
                        inputs.Add(clipPlayable);
                    }
                    m_Tracks.Add((track, mixer, clips, inputs));
                }
            }
            else if (m_PlayableAsset != null)
            {
                var root = m_PlayableAsset.CreatePlayable(m_Graph, gameObject);
                if (!root.IsNull()) m_Tracks.Add((null, root, new List<TimelineClip>(), new List<Playable>()));
            }
            m_Built = true;
            foreach (var h in m_Graph.data.nodes) (h.behaviour as PlayableBehaviour)?.OnGraphStart(new Playable(h));
            m_Graph.Play();
        }

        void StopGraph()
        {
            if (!m_Built) return;
            foreach (var h in m_Graph.data.nodes) (h.behaviour as PlayableBehaviour)?.OnGraphStop(new Playable(h));
            m_Graph.Destroy();
            m_Built = false;
        }

        public void Play(PlayableAsset asset) { playableAsset = asset; Play(); }
        public void Play()
        {
            if (m_PlayableAsset == null) return;
            if (!m_Built) { Build(); m_Time = initialTime; m_LastTime = -1; }
            state = PlayState.Playing;
            played?.Invoke(this);
            Evaluate(0);
        }
        public void Pause() { if (state != PlayState.Playing) return; state = PlayState.Paused; paused?.Invoke(this); }
        public void Resume() { if (m_Built) { state = PlayState.Playing; played?.Invoke(this); } else Play(); }
        public void Stop()
        {
            bool wasRunning = m_Built;
            state = PlayState.Paused;
            if (m_Built) Evaluate(0, pauseAll: true);
            StopGraph();
            m_Time = initialTime;
            if (wasRunning) stopped?.Invoke(this);
        }

        public void Evaluate()
        {
            if (!m_Built) Build();
            Evaluate(0);
        }

        void Update()
        {
            if (state != PlayState.Playing || timeUpdateMode == DirectorUpdateMode.Manual) return;
            // DSPClock falls through to the scaled Time.deltaTime here, while Unity drives that
            // mode from the audio clock.
            float dt = timeUpdateMode == DirectorUpdateMode.UnscaledGameTime ? Time.unscaledDeltaTime : Time.deltaTime;
            m_Time += dt;
            double d = duration;
            if (m_Time >= d)
            {
                if (extrapolationMode == DirectorWrapMode.Loop && d > 0) { m_Time %= d; m_LastTime = -1; }
                else if (extrapolationMode == DirectorWrapMode.Hold) { m_Time = d; Evaluate(dt); return; }
                else { m_Time = d; Evaluate(dt); Stop(); return; }
            }
            Evaluate(dt);
        }

        // Weights each clip 1 inside its time range and 0 outside, then runs clip and mixer behaviours with the track's binding.
        void Evaluate(float deltaTime, bool pauseAll = false)
        {
            var info = new FrameData { deltaTime = deltaTime, weight = 1, effectiveWeight = 1, effectiveSpeed = 1, evaluationType = FrameData.EvaluationType.Playback, effectivePlayState = state };
            foreach (var (track, mixer, clips, inputs) in m_Tracks.ToArray())
            {
                object binding = track != null ? GetGenericBinding(track) : null;
                for (int i = 0; i < clips.Count; i++)
                {
                    var clip = clips[i];
                    var input = inputs[i];
                    // Clips switch fully on or off here; Unity's timeline also applies ease-in,
                    // ease-out and blend weights and each clip's pre- and post-extrapolation, none
                    // of which happens in this stub.
                    bool active = !pauseAll && m_Time >= clip.start && (m_Time < clip.end || (m_Time >= clip.end && clip.end >= duration && m_Time >= duration));
                    mixer.SetInputWeight(i, active ? 1 : 0);
                    var h = input.GetHandle();
                    var behaviour = h.behaviour as PlayableBehaviour;
                    if (active)
                    {
                        input.SetTime(Math.Min(clip.duration, (m_Time - clip.start) * clip.timeScale + clip.clipIn));
                        if (!h.wasPlaying) { h.wasPlaying = true; behaviour?.OnBehaviourPlay(input, info); }
                        behaviour?.PrepareFrame(input, info);
                        behaviour?.ProcessFrame(input, info, binding);
                    }
                    else if (h.wasPlaying) { h.wasPlaying = false; behaviour?.OnBehaviourPause(input, info); }
                }
                var mh = mixer.GetHandle();
                if (mh == null) continue;
                var mixerBehaviour = mh.behaviour as PlayableBehaviour;
                mixer.SetTime(m_Time);
                if (pauseAll) { if (mh.wasPlaying) { mh.wasPlaying = false; mixerBehaviour?.OnBehaviourPause(mixer, info); } continue; }
                if (!mh.wasPlaying) { mh.wasPlaying = true; mixerBehaviour?.OnBehaviourPlay(mixer, info); }
                mixerBehaviour?.PrepareFrame(mixer, info);
                mixerBehaviour?.ProcessFrame(mixer, info, binding);
                if (track != null) Notify(track, binding, mixer);
            }
            m_LastTime = m_Time;
        }

        void Notify(TrackAsset track, object binding, Playable origin)
        {
            foreach (var marker in track.GetMarkers())
            {
                if (!(marker is INotification notification)) continue;
                if (!(marker.time > m_LastTime && marker.time <= m_Time) && !(m_LastTime < 0 && marker.time == 0)) continue;
                var target = binding as Component != null ? ((Component)binding).gameObject : binding as GameObject ?? gameObject;
                foreach (var receiver in target.GetComponents<INotificationReceiver>())
                    receiver.OnNotify(origin, notification, marker);
            }
        }

        void OnDestroy() => StopGraph();
    }
}
