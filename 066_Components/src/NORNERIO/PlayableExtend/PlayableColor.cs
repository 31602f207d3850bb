/*
 * Timeline clips that each hold a color, blended by one mixer and written to a UI Graphic's color
 * or an Outline's effect color. The two track types differ only in what they bind to.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace Nornerio.PlayableExtend
{
    public class PlayableColorAsset : PlayableAsset
    {
        public Color value = Color.white;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableColorBehaviour>.Create(graph);
            scriptPlayable.GetBehaviour().Value = value;
            return scriptPlayable;
        }
    }

    public class PlayableColorBehaviour : PlayableBehaviour
    {
        public Color Value;
    }

    public class PlayableColorMixerBehaviour : PlayableBehaviour
    {
        /// <summary>
        /// Sums each clip's color times its weight, starting from clear, so a gap between clips
        /// gives a transparent color. Example: white at 0.25 and red at 0.75 give (1, 0.25, 0.25,
        /// 1).
        /// </summary>
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (playerData == null)
            {
                return;
            }

            var sumColor = Color.clear;
            var inputCount = playable.GetInputCount();
            for (var i = 0; i < inputCount; i++)
            {
                var weight = playable.GetInputWeight(i);
                // The cast relies on TrackClipType, which only lets color clips onto these tracks.
                var inputPlayable = (ScriptPlayable<PlayableColorBehaviour>)playable.GetInput(i);
                var input = inputPlayable.GetBehaviour();
                sumColor += input.Value * weight;
            }

            // Graphic is checked first; any other binding is ignored.
            if (playerData is Graphic)
            {
                var target = (Graphic)playerData;
                target.color = sumColor;
            }
            else if (playerData is Outline)
            {
                var target = (Outline)playerData;
                target.effectColor = sumColor;
            }
        }
    }

    /// <summary>
    /// Binds to a Graphic, so the mixer writes Graphic.color.
    /// </summary>
    [TrackClipType(typeof(PlayableColorAsset))]
    [TrackBindingType(typeof(Graphic))]
    public class PlayableGraphicColorTrack : PlayableTrack
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return ScriptPlayable<PlayableColorMixerBehaviour>.Create(graph, inputCount);
        }
    }

    [TrackClipType(typeof(PlayableColorAsset))]
    [TrackBindingType(typeof(Outline))]
    public class PlayableOutlineColorTrack : PlayableTrack
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return ScriptPlayable<PlayableColorMixerBehaviour>.Create(graph, inputCount);
        }
    }
}
