/*
 * Timeline track that binds to a Transform and drives its localScale from PlayableLocalScaleClip
 * clips. Each frame, the mixer adds up the clip scales multiplied by their weights, fills whatever
 * weight remains with a default scale taken from the transform, and writes the result back. It
 * remembers the last value it wrote so it can tell its own writes apart from changes made by other
 * code.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Components.Timeline
{
    [TrackColor(0.855f, 0.8623f, 0.87f)]
    [TrackClipType(typeof(PlayableLocalScaleClip))]
    [TrackBindingType(typeof(Transform))]
    public class PlayableLocalScaleTrack : TrackAsset
    {
        public override Playable CreateTrackMixer (PlayableGraph graph, GameObject go, int inputCount) {
            return ScriptPlayable<PlayableLocalScaleMixerBehaviour>.Create (graph, inputCount);
        }

        public override void GatherProperties (PlayableDirector director, IPropertyCollector driver) {
            base.GatherProperties (director, driver);
        }
    }
    
    public class PlayableLocalScaleMixerBehaviour : PlayableBehaviour
    {
        private Vector3 m_DefaultLocalScale;
        private Vector3 m_AssignedLocalScale;
        private Transform m_TrackBinding;

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            m_TrackBinding = playerData as Transform;

            if (m_TrackBinding == null)
                return;

            // A scale different from the last written value means something else changed it, so
            // that scale becomes the new default. Otherwise the earlier default is kept, which
            // stops the mixer's own output from being folded back in as the default.
            if (m_TrackBinding.localScale != m_AssignedLocalScale)
                m_DefaultLocalScale = m_TrackBinding.localScale;

            int inputCount = playable.GetInputCount ();

            Vector3 blendedLocalScales = Vector3.zero;
            float totalWeight = 0f;
            float greatestWeight = 0f;

            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight(i);
                ScriptPlayable<PlayableLocalScaleBehaviour> inputPlayable = (ScriptPlayable<PlayableLocalScaleBehaviour>)playable.GetInput(i);
                PlayableLocalScaleBehaviour input = inputPlayable.GetBehaviour ();
                
                blendedLocalScales += input.localScale * inputWeight;
                
                totalWeight += inputWeight;
                
                if (inputWeight > greatestWeight) {
                    greatestWeight = inputWeight;
                }
            }

            //In Unity 5.6, the additive mode for playables have changed, see https://unity3d.com/cn/learn/tutorials/topics/animation/additive-animation-unity
            //We need to manually blend out additive local scale.
            m_AssignedLocalScale = blendedLocalScales + m_DefaultLocalScale * (1f - totalWeight);
            // For example, one clip of scale (2,2,2) at weight 0.25 with default (1,1,1) gives
            // (0.5,0.5,0.5) + (0.75,0.75,0.75) = (1.25,1.25,1.25). At zero total weight, the
            // default is written back unchanged.
            m_TrackBinding.localScale = m_AssignedLocalScale;
        }
    }
}
