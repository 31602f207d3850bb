/*
 * Wraps a PlayableDirector with lookups keyed by track stream name. Init builds a table of output
 * bindings and, for each track, its clip assets keyed by display name, and it caches the timeline
 * duration. Init must run before any lookup, since the dictionaries are null until then, and it
 * returns the same unit so calls can be chained.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Components.Timeline
{
    public class TimelineUnit : MonoBehaviour
    {
        public float duration { get; private set; }

        public PlayableDirector director;

        public Dictionary<string, PlayableBinding> bindings;
        public Dictionary<string, Dictionary<string, PlayableAsset>> clips;

        public TimelineUnit Init()
        {
            bindings = new Dictionary<string, PlayableBinding>();
            clips = new Dictionary<string, Dictionary<string, PlayableAsset>>();
            foreach (var output in director.playableAsset.outputs)
            {
                var streamName = output.streamName;
                // Add throws if two outputs share a stream name.
                bindings.Add(streamName, output);

                // Outputs that do not come from a TrackAsset get no clip table.
                var track = output.sourceObject as TrackAsset;
                var clipList = track?.GetClips();
                if (clipList != null)
                {
                    foreach (var clip in clipList)
                    {
                        if (!clips.ContainsKey(streamName))
                        {
                            clips[streamName] = new Dictionary<string, PlayableAsset>();
                        }
                        var clipDict = clips[streamName];

                        // When two clips share a display name, the first one is kept.
                        if (!clipDict.ContainsKey(clip.displayName))
                        {
                            clipDict.Add(clip.displayName, clip.asset as PlayableAsset);
                        }
                    }
                }
            }

            // The duration is captured at Init, so later edits to the asset are not reflected.
            duration = (float)director.playableAsset.duration;
            return this;
        }

        public void SetBinding(string trackName, Object o)
        {
            // An unknown track name throws KeyNotFoundException, unlike GetClip, which logs and
            // returns null.
            director.SetGenericBinding(bindings[trackName].sourceObject, o);
        }

        public T GetBinding<T>(string trackName) where T : Object
        {
            return director.GetGenericBinding(bindings[trackName].sourceObject) as T;
        }

        public T GetTrack<T>(string trackName) where T : TrackAsset
        {
            return bindings[trackName].sourceObject as T;
        }

        /// <summary>
        /// Returns null either after logging a missing track or clip, or when the clip asset is not
        /// of type T.
        /// </summary>
        public T GetClip<T>(string trackName, string clipName) where T : PlayableAsset
        {
            if (clips.ContainsKey(trackName))
            {
                var clipDict = clips[trackName];
                if (clipDict.ContainsKey(clipName))
                {
                    return clipDict[clipName] as T;
                }
                else
                {
                    DebugWrapper.LogError($"GetClip Error, Track does not contain clip, trackName: {trackName}, clipName: {clipName}");
                }
            }
            else
            {
                DebugWrapper.LogError($"GetClip Error, Track does not contain clip, trackName: {trackName}, clipName: {clipName}");
            }

            return default;
        }
        
        public void Play()
        {
            director.Play();
        }

        public void Stop()
        {
            director.Stop();
        }
    }
}
