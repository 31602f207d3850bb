/*
 * Timeline clips that drive the position, rotation and scale of transforms. Each clip type sets
 * only its own channel in the shared behaviour, except the combined clip, which sets all three.
 * The mixer sums each channel's values times clip weight and writes only channels that some clip
 * enables. The track binds a TransformArray and applies the same values to each of its transforms.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Nornerio.PlayableExtend
{
    /// <summary>
    /// Sets only EnablePosition, so rotation and scale are left to other clips.
    /// </summary>
    public class PlayableLocalPositionAsset : PlayableAsset
    {
        public Vector3 position;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableTransformBehaviour>.Create(graph);
            var behaviours = scriptPlayable.GetBehaviour();

            behaviours.EnablePosition = true;
            behaviours.Position = position;

            return scriptPlayable;
        }
    }

    public class PlayableLocalRotationAsset : PlayableAsset
    {
        public Vector3 rotation;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableTransformBehaviour>.Create(graph);
            var behaviours = scriptPlayable.GetBehaviour();

            behaviours.EnableRotation = true;
            behaviours.Rotation = rotation;

            return scriptPlayable;
        }
    }

    public class PlayableLocalScaleAsset : PlayableAsset
    {
        /// <summary>
        /// Defaults to one so a new scale clip keeps the original size.
        /// </summary>
        public Vector3 scale = Vector3.one;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableTransformBehaviour>.Create(graph);
            var behaviours = scriptPlayable.GetBehaviour();

            behaviours.EnableScale = true;
            behaviours.Scale = scale;

            return scriptPlayable;
        }
    }

    /// <summary>
    /// Fills all three channels, so on its own it sets scale, position and rotation at once.
    /// </summary>
    public class PlayableLocalTransformAsset : PlayableAsset
    {
        public Vector3 scale = Vector3.one;
        public Vector3 position;
        public Vector3 rotation;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableTransformBehaviour>.Create(graph);
            var behaviours = scriptPlayable.GetBehaviour();

            behaviours.EnableScale = true;
            behaviours.Scale = scale;

            behaviours.EnableRotation = true;
            behaviours.Rotation = rotation;

            behaviours.EnablePosition = true;
            behaviours.Position = position;

            return scriptPlayable;
        }
    }

    /// <summary>
    /// Per-clip data read by the mixer; the Enable flags say which of the three vectors the clip
    /// drives, and vectors of disabled channels are ignored.
    /// </summary>
    public class PlayableTransformBehaviour : PlayableBehaviour
    {
        public bool EnablePosition;
        public Vector3 Position;

        public bool EnableRotation;
        public Vector3 Rotation;

        public bool EnableScale;
        public Vector3 Scale;
    }

    public class PlayableTransformMixerBehaviour : PlayableBehaviour
    {
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (playerData == null)
            {
                return;
            }

            var hasPosition = false;
            // Sums start at zero, so a channel's result is the plain weighted sum: one scale clip
            // of (1,1,1) at weight 0.5 gives (0.5,0.5,0.5).
            var sumPosition = new Vector3(0.0f, 0.0f, 0.0f);
            var hasRotation = false;
            var sumRotation = new Vector3(0.0f, 0.0f, 0.0f);
            var hasScale = false;
            var sumScale = new Vector3(0.0f, 0.0f, 0.0f);
            var inputCount = playable.GetInputCount();
            for (var i = 0; i < inputCount; i++)
            {
                var weight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<PlayableTransformBehaviour>)playable.GetInput(i);
                var input = inputPlayable.GetBehaviour();

                // A channel is marked present by any input of that kind, whatever its weight, so
                // outside every clip it is written as zero.
                if (input.EnableScale)
                {
                    sumScale += input.Scale * weight;
                    hasScale = true;
                }

                if (input.EnablePosition)
                {
                    sumPosition += input.Position * weight;
                    hasPosition = true;
                }

                if (input.EnableRotation)
                {
                    // Euler angles are blended component by component: 350 and 10 at 0.5 each give
                    // 180, not 0.
                    sumRotation += input.Rotation * weight;
                    hasRotation = true;
                }
            }

            // A single Transform binding sets rotation in world space, while the array entries
            // below set local Euler angles.
            if (playerData is Transform)
            {
                var target = (Transform)playerData;
                if (hasScale)
                {
                    target.localScale = sumScale;
                }

                // Each channel is written independently, so the order of scale, position and
                // rotation does not change the result.
                if (hasPosition)
                {
                    target.localPosition = sumPosition;
                }

                if (hasRotation)
                {
                    target.eulerAngles = sumRotation;
                }
            }
            else if (playerData is TransformArray)
            {
                var target = (TransformArray)playerData;
                // Null entries are skipped; every other transform gets the same values, not
                // offsets from its own.
                foreach (var t in target.transforms)
                {
                    if (t == null)
                    {
                        continue;
                    }

                    if (hasScale)
                    {
                        t.localScale = sumScale;
                    }

                    if (hasPosition)
                    {
                        t.localPosition = sumPosition;
                    }

                    if (hasRotation)
                    {
                        t.localEulerAngles = sumRotation;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Accepts all four clip kinds on one TransformArray binding and exposes its serialized id as
    /// TrackId.
    /// </summary>
    [TrackClipType(typeof(PlayableLocalTransformAsset))]
    [TrackClipType(typeof(PlayableLocalPositionAsset))]
    [TrackClipType(typeof(PlayableLocalRotationAsset))]
    [TrackClipType(typeof(PlayableLocalScaleAsset))]
    [TrackBindingType(typeof(TransformArray))]
    public class PlayableTransformsTrack : PlayableTrack, IPlayableTrackId
    {
        [SerializeField] string id;
        public string TrackId => id;

        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return ScriptPlayable<PlayableTransformMixerBehaviour>.Create(graph, inputCount);
        }
    }
}
