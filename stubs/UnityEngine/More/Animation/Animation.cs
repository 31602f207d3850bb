// Stands in for UnityEngine.AnimationClip, AnimationEvent, the legacy Animation component and AnimationState: no pose is
// sampled; a clip keeps its settings and events, and an animation plays its clips by name with time taken from Time.time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Motion : Object
    {
        public virtual bool isLooping => false;
    }

    [Serializable]
    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public string stringParameter { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public sealed class AnimationClip : Motion
    {
        readonly List<AnimationEvent> evts = new List<AnimationEvent>();

        // Clips are blank placeholders (no curves): their length is the time of their last event.
        public float length => evts.Count > 0 ? evts[evts.Count - 1].time : 0f;
        public float frameRate { get; set; } = 60f;
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
        public override bool isLooping => wrapMode == WrapMode.Loop;
        public Bounds localBounds { get; set; }
        public AnimationEvent[] events
        {
            get => evts.ToArray();
            set { evts.Clear(); if (value != null) evts.AddRange(value); evts.Sort((a, b) => a.time.CompareTo(b.time)); }
        }
        public void AddEvent(AnimationEvent evt) { evts.Add(evt); evts.Sort((a, b) => a.time.CompareTo(b.time)); }
        public void SampleAnimation(GameObject go, float time) { }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    [Serializable]
    public sealed class AnimationState
    {
        [NonSerialized] internal float startedAt;
        [NonSerialized] internal bool playing;

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float length => clip ? clip.length : 0f;
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public bool enabled { get => playing; set => playing = value; }
        public WrapMode wrapMode { get; set; }
        public float time
        {
            get => playing ? (Time.time - startedAt) * speed : 0f;
            set => startedAt = Time.time - value / (speed == 0f ? 1f : speed);
        }
        public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public int GetClipCount() => states.Count;
        public AnimationState this[string name] => states.Find(s => s.name == name);

        public bool isPlaying => states.Exists(Running);
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && Running(s); }
        static bool Running(AnimationState s) => s.playing && (s.wrapMode == WrapMode.Loop || s.clip && s.clip.isLooping || s.time <= s.length);

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip ? clip.wrapMode : WrapMode.Default });
        }
        public void RemoveClip(string clipName) => states.RemoveAll(s => s.name == clipName);
        public void RemoveClip(AnimationClip clip) => states.RemoveAll(s => s.clip == clip);

        public bool Play() => clip ? Play(clip.name) : false;
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null && clip && clip.name == animation) { AddClip(clip, animation); s = this[animation]; }
            if (s == null) return false;
            foreach (AnimationState o in states) o.playing = false;
            s.playing = true;
            s.startedAt = Time.time;
            return true;
        }
        public AnimationState PlayQueued(string animation) => PlayQueued(animation, QueueMode.CompleteOthers);
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            AnimationState s = this[animation];
            if (s == null) return null;
            float end = Time.time;
            if (queue == QueueMode.CompleteOthers)
                foreach (AnimationState o in states) if (Running(o)) end = Math.Max(end, o.startedAt + o.length / (o.speed == 0f ? 1f : o.speed));
            s.playing = true;
            s.startedAt = end;
            return s;
        }
        public AnimationState CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); return this[animation]; }
        public void Stop() { foreach (AnimationState s in states) s.playing = false; }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.playing = false; }
        public void Rewind() { foreach (AnimationState s in states) s.startedAt = Time.time; }
        public void Sample() { }
        public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();
    }
}
