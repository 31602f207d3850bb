/*
 * Timeline clip asset carrying a local position, scale and Euler rotation. Each clip creates a
 * ScriptPlayable whose behaviour is copied from template, and the transform track mixer blends
 * these three values across overlapping clips.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Components.Timeline
{
    [Serializable]
    public class PlayableLocalTransformBehaviour : PlayableBehaviour {
        public Vector3 localPosition;
        public Vector3 localScale;
        public Vector3 localEulerAngles;
    }
    
    [Serializable]
    public class PlayableLocalTransformClip : PlayableAsset, ITimelineClipAsset {

        public  ClipCaps clipCaps {
            get { return ClipCaps.Blending; }
        }

        public PlayableLocalTransformBehaviour template = new PlayableLocalTransformBehaviour();

        public override Playable CreatePlayable (PlayableGraph graph, GameObject owner) {
            return ScriptPlayable<PlayableLocalTransformBehaviour>.Create (graph, template);
        }
    }
}
