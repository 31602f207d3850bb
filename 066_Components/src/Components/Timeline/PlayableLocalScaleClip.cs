/*
 * Timeline clip asset that carries one local scale value. Each clip creates a ScriptPlayable whose
 * behaviour is copied from template, so the value edited on template is what the track mixer
 * reads. Blending caps let overlapping clips crossfade.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Components.Timeline
{
    [Serializable]
    public class PlayableLocalScaleBehaviour : PlayableBehaviour {
        public Vector3 localScale;
    }
    
    [Serializable]
    public class PlayableLocalScaleClip : PlayableAsset, ITimelineClipAsset {

        public  ClipCaps clipCaps {
            get { return ClipCaps.Blending; }
        }

        public PlayableLocalScaleBehaviour template = new PlayableLocalScaleBehaviour();

        public override Playable CreatePlayable (PlayableGraph graph, GameObject owner) {
            return ScriptPlayable<PlayableLocalScaleBehaviour>.Create (graph, template);
        }
    }
}
