/*
 * Timeline clips that animate one named material property, a float or a color, on a single
 * Renderer or on every Renderer in a RendererArray. Each clip type fills the shared behaviour with
 * its key, its value and a Type tag. The mixer sums the weighted values of all clips and sets the
 * result through Renderer.material, which gives each renderer its own material instance.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Nornerio.PlayableExtend
{
    public class PlayableRendererAsset : PlayableAsset
    {
        public string keyName;
        public float value;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableRendererBehaviour>.Create(graph);
            var behaviours = scriptPlayable.GetBehaviour();

            behaviours.KeyName = keyName;
            // The Type tag tells the mixer which value field to blend.
            behaviours.ValueType = typeof(float);
            behaviours.FloatValue = value;

            return scriptPlayable;
        }
    }

    public class PlayableRendererBehaviour : PlayableBehaviour
    {
        public string KeyName;
        public System.Type ValueType;

        public float FloatValue;
        public Color ColorValue;
    }

    public class PlayableRendererMixerBehaviour : PlayableBehaviour
    {
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (playerData == null)
            {
                return;
            }

            string name = null;
            System.Type type = null;

            float floatValue = 0.0f;
            // Colors start from fully transparent black, so total weights below one darken and
            // fade the result.
            Color colorValue = new Color(0.0f, 0.0f, 0.0f, 0.0f);

            var inputCount = playable.GetInputCount();
            for (var i = 0; i < inputCount; i++)
            {
                var weight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<PlayableRendererBehaviour>)playable.GetInput(i);
                var input = inputPlayable.GetBehaviour();

                // Name and type come from the first input whose KeyName is not null; later clips'
                // key names are ignored, so all clips on a track drive one property.
                if (name == null)
                {
                    name = input.KeyName;
                    type = input.ValueType;
                }

                // Each input is read through the chosen type's field, so a color clip on a
                // float-driven track adds its FloatValue, which it never sets and so stays zero.
                // Example: float clips of 2 and 5 at weights 0.4 and 0.6 give 0.8 + 3 = 3.8.
                if (type == typeof(float))
                {
                    floatValue += input.FloatValue * weight;
                }
                else if (type == typeof(Color))
                {
                    colorValue += input.ColorValue * weight;
                }
            }

            // No inputs, or no clip with a key name, leaves the materials unchanged.
            if (name == null)
            {
                return;
            }

            if (playerData is Renderer)
            {
                var target = (Renderer)playerData;
                if (type == typeof(float))
                {
                    target.material.SetFloat(name, floatValue);
                }
                else if (type == typeof(Color))
                {
                    target.material.SetColor(name, colorValue);
                }
            }
            else if (playerData is RendererArray)
            {
                var target = (RendererArray)playerData;

                // Null slots in the array are skipped; every other renderer gets the same value.
                foreach (var renderer in target.renderers)
                {
                    if (renderer == null)
                    {
                        continue;
                    }

                    if (type == typeof(float))
                    {
                        renderer.material.SetFloat(name, floatValue);
                    }
                    else if (type == typeof(Color))
                    {
                        renderer.material.SetColor(name, colorValue);
                    }
                }
            }
        }
    }

    public class PlayableRendererColorAsset : PlayableAsset
    {
        public string keyName;
        public Color value;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var scriptPlayable = ScriptPlayable<PlayableRendererBehaviour>.Create(graph);
            var behaviours = scriptPlayable.GetBehaviour();

            behaviours.KeyName = keyName;
            behaviours.ValueType = typeof(Color);
            behaviours.ColorValue = value;

            return scriptPlayable;
        }
    }

    /// <summary>
    /// Accepts both clip types on a single Renderer binding.
    /// </summary>
    [TrackClipType(typeof(PlayableRendererAsset))]
    [TrackClipType(typeof(PlayableRendererColorAsset))]
    [TrackBindingType(typeof(Renderer))]
    public class PlayableRendererTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return ScriptPlayable<PlayableRendererMixerBehaviour>.Create(graph, inputCount);
        }
    }

    [TrackClipType(typeof(PlayableRendererAsset))]
    [TrackClipType(typeof(PlayableRendererColorAsset))]
    [TrackBindingType(typeof(RendererArray))]
    public class PlayableRenderersTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return ScriptPlayable<PlayableRendererMixerBehaviour>.Create(graph, inputCount);
        }
    }

    /// <summary>
    /// Binding target for PlayableRenderersTrack, holding the renderers to drive together.
    /// </summary>
    public class RendererArray : MonoBehaviour
    {
        public Renderer[] renderers;
    }
}
