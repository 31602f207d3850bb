/*
 * Timeline track that binds to a Transform and drives its local position, scale and Euler angles
 * from PlayableLocalTransformClip clips. Each frame, the mixer forms a weighted sum for each of
 * the three values and fills the remaining weight with a default taken from the transform. It then
 * writes the results back. For every value it keeps both a default and the last value it assigned,
 * so it can detect changes made by other code. Angles are blended relative to the default, and
 * after writing they are read back from the transform.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Components.Timeline
{
    [TrackColor(0.855f, 0.8623f, 0.87f)]
    [TrackClipType(typeof(PlayableLocalTransformClip))]
    [TrackBindingType(typeof(Transform))]
    public class PlayableLocalTransformTrack : TrackAsset
    {
        public override Playable CreateTrackMixer (PlayableGraph graph, GameObject go, int inputCount) {
            return ScriptPlayable<PlayableLocalTransformMixerBehaviour>.Create (graph, inputCount);
        }

        public override void GatherProperties (PlayableDirector director, IPropertyCollector driver) {
            base.GatherProperties (director, driver);
        }
    }
    
    public class PlayableLocalTransformMixerBehaviour : PlayableBehaviour
    {
        /// <summary>
        /// The transform's own values, used for the share of weight that clips do not cover.
        /// </summary>
        private Vector3 m_DefaultLocalPosition;
        private Vector3 m_DefaultLocalScale;
        private Vector3 m_DefaultLocalEulerAngles;

        /// <summary>
        /// The last values this mixer wrote, compared on the next frame to detect outside changes.
        /// </summary>
        private Vector3 m_AssignedLocalPosition;
        private Vector3 m_AssignedLocalScale;
        private Vector3 m_AssignedLocalEulerAngles;
        private Transform m_TrackBinding;

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            m_TrackBinding = playerData as Transform;

            if (m_TrackBinding == null)
                return;

            // Each of the three values is checked on its own, so an outside change to position
            // does not reset the default for scale or rotation.
            if (m_TrackBinding.localPosition != m_AssignedLocalPosition)
                m_DefaultLocalPosition = m_TrackBinding.localPosition;
            if (m_TrackBinding.localScale != m_AssignedLocalScale)
                m_DefaultLocalScale = m_TrackBinding.localScale;
            // localEulerAngles is read back from a quaternion, so the value read can differ from
            // the one written, for example -10 read back as 350. The read-back value is therefore
            // what gets stored as the assigned angles.
            if (m_TrackBinding.localEulerAngles != m_AssignedLocalEulerAngles)
                m_DefaultLocalEulerAngles = m_TrackBinding.localEulerAngles;

            int inputCount = playable.GetInputCount ();

            Vector3 blendedLocalPositions = Vector3.zero;
            Vector3 blendedLocalScales = Vector3.zero;
            Vector3 blendedLocalEulerAngles = Vector3.zero;
            float totalWeight = 0f;
            float greatestWeight = 0f;

            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight(i);
                ScriptPlayable<PlayableLocalTransformBehaviour> inputPlayable = (ScriptPlayable<PlayableLocalTransformBehaviour>)playable.GetInput(i);
                PlayableLocalTransformBehaviour input = inputPlayable.GetBehaviour ();
                
                blendedLocalPositions += input.localPosition * inputWeight;
                blendedLocalScales += input.localScale * inputWeight;
                // Euler angles are taken nearest to the default before averaging, so blending 350
                // and 10 at equal weight gives 0, not 180.
                blendedLocalEulerAngles += GameBase.EngineImport.UnityImport.getShortestDeltaDestAngles(m_DefaultLocalEulerAngles, input.localEulerAngles) * inputWeight;
                
                totalWeight += inputWeight;
                
                if (inputWeight > greatestWeight) {
                    greatestWeight = inputWeight;
                }
            }

            //In Unity 5.6, the additive mode for playables have changed, see https://unity3d.com/cn/learn/tutorials/topics/animation/additive-animation-unity
            //We need to manually blend out additive local tramsform.
            m_AssignedLocalPosition = blendedLocalPositions + m_DefaultLocalPosition * (1f - totalWeight);
            // For example, default position (0,0,0) and one clip at (4,0,0) with weight 0.5 give
            // (2,0,0). Two overlapping clips at weights 0.3 and 0.7 sum to 1, so the default drops
            // out entirely.
            m_TrackBinding.localPosition = m_AssignedLocalPosition;
            m_AssignedLocalScale = blendedLocalScales + m_DefaultLocalScale * (1f - totalWeight);
            m_TrackBinding.localScale = m_AssignedLocalScale;
            m_AssignedLocalEulerAngles = blendedLocalEulerAngles + m_DefaultLocalEulerAngles * (1f - totalWeight);
            m_TrackBinding.localEulerAngles = m_AssignedLocalEulerAngles;
            // Without this read-back, the angle check above would see a mismatch on the next frame
            // and take the mixer's own output as the new default.
            m_AssignedLocalEulerAngles = m_TrackBinding.localEulerAngles;
        }
    }
}
