// Stands in for UnityEngine.AnimationClip, the legacy Animation component and AnimationState: no pose is sampled. Clips
// are blank placeholders (no curves, length 0); an animation plays its clips by name with time taken from Time.time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        public float length => 0f;
        public bool legacy { get; set; }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    [Serializable]
    public sealed class AnimationState
    {
        [NonSerialized] internal float startedAt;
        [NonSerialized] internal bool playing;
        internal string name;
        internal AnimationClip clip;
        internal bool Running => playing && Time.time >= startedAt && Time.time - startedAt <= (clip ? clip.length : 0f);
    }

    public sealed class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public bool isPlaying => states.Exists(s => s.Running);
        AnimationState State(string name) => states.Find(s => s.name == name);

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip });
        }

        public bool Play() => clip ? Play(clip.name) : false;
        public bool Play(PlayMode mode) => clip ? Play(clip.name, mode) : false;
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        /// <summary>
        /// The mode argument is ignored and every other state is stopped, as with StopAll in Unity.
        /// In Unity, StopSameLayer stops only the states on the same layer.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = State(animation);
            if (s == null && clip && clip.name == animation) { AddClip(clip, animation); s = State(animation); }
            if (s == null) return false;
            foreach (AnimationState o in states) o.playing = false;
            s.playing = true;
            s.startedAt = Time.time;
            return true;
        }
        // Starts the named state once the states now running have ended.
        public AnimationState PlayQueued(string animation)
        {
            AnimationState s = State(animation);
            if (s == null) return null;
            float end = Time.time;
            foreach (AnimationState o in states) if (o.Running) end = Math.Max(end, o.startedAt + (o.clip ? o.clip.length : 0f));
            s.playing = true;
            s.startedAt = end;
            return s;
        }
        public void Stop() { foreach (AnimationState s in states) s.playing = false; }
    }
}
