/*
 * Timeline clips that each hold a string, shown on a UI Text or a TextMeshPro text. Text is not
 * blended: the clip with the highest weight wins. Both track types expose their serialized id as
 * TrackId.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace Nornerio.PlayableExtend
{
    public class PlayableTextAsset : PlayableAsset
    {
        public string text;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableTextBehaviour>.Create(graph);
            scriptPlayable.GetBehaviour().Text = text;
            return scriptPlayable;
        }
    }

    public class PlayableTextBehaviour : PlayableBehaviour
    {
        public string Text;
    }

    public class PlayableTextMixerBehaviour : PlayableBehaviour
    {
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (playerData == null)
            {
                return;
            }

            // With no clip at a positive weight the result stays empty, so the bound text is
            // cleared between clips.
            var result = "";
            float length = 0;
            var inputCount = playable.GetInputCount();
            for (var i = 0; i < inputCount; i++)
            {
                var weight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<PlayableTextBehaviour>)playable.GetInput(i);
                var input = inputPlayable.GetBehaviour();

                // The <= makes later inputs win ties. Example: during a crossfade at 0.5 and 0.5
                // the second clip's text shows, while at 0.6 and 0.4 the first one's does.
                if (weight > 0 && length <= weight)
                {
                    length = weight;
                    result = input.Text;
                }
            }

            // Text is checked before TMP_Text; other bindings are left alone.
            if (playerData is Text)
            {
                var target = (Text)playerData;
                target.text = result;
            }
            else if (playerData is TMP_Text)
            {
                var target = (TMP_Text)playerData;
                target.text = result;
            }
        }
    }

    [TrackClipType(typeof(PlayableTextAsset))]
    [TrackBindingType(typeof(UnityEngine.UI.Text))]
    public class PlayableTextTrack : PlayableTrack, IPlayableTrackId
    {
        [SerializeField] string id;
        public string TrackId => id;

        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return ScriptPlayable<PlayableTextMixerBehaviour>.Create(graph, inputCount);
        }
    }

    /// <summary>
    /// Same mixer as PlayableTextTrack but bound to TMP_Text, the base of both TextMeshPro text
    /// components.
    /// </summary>
    [TrackClipType(typeof(PlayableTextAsset))]
    [TrackBindingType(typeof(TMPro.TMP_Text))]
    public class PlayableTMPTextTrack : PlayableTrack, IPlayableTrackId
    {
        [SerializeField] string id;
        public string TrackId => id;

        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return ScriptPlayable<PlayableTextMixerBehaviour>.Create(graph, inputCount);
        }
    }
}
