/*
 * Applies image data from a Clojure data map to Unity UI graphics. UpdateImagesInData resolves a
 * primary image from a namespaced keyword field. Only when that step returns true does it also
 * resolve an external image from a string field. Each result goes to the caller's update callback
 * with a flag telling which image it is. ReplaceGraphicByResource swaps the component so a sprite
 * sits on an Image and a frame animation on a RawImage, then UpdateGraphicWithResource writes the
 * resource, fill settings, color and raycast flag. The fill flag decides whether absent fields
 * reset to defaults or keep the component's current values.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nornerio.ClojureTool;
using TMPro;
using Nornerio.UI.Unity.Anim;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Components
{
    public static class GraphicComponents
    {
        /// <summary>
        /// The update callback receives the resolved resource with false for the primary image and
        /// true for the external one, and the Action it returns is handed back to
        /// UpdateRuntimeResource.
        /// </summary>
        internal static async void UpdateImagesInData(this RuntimeResourceView resourceView,
            object data, ResourceProvider resourceProvider, Func<object, bool, Action> update)
        {
            if (!await RuntimeResource.UpdateRuntimeResource(
                    resourceView,
                    (token) =>
                    {
                        // The id is read from data inside the provider, so the lookup happens each
                        // time UpdateRuntimeResource invokes it.
                        var (domain, id) = GetImageResourceId(data);
                        return resourceProvider(domain, id, token);
                    },
                    (res) => { return update(res, false); }
                ))
                return;
            // Reached only when the primary update returned true; the external step is skipped
            // when the external-image field yields no id.
            var (domainExt, idExt) = GetImageResourceId(data, true);
            if (idExt != null)
                await RuntimeResource.UpdateRuntimeResource(
                    resourceView,
                    (token) => { return resourceProvider(domainExt, idExt!, token); },
                    (res) => { return update(res, true); }
                );
        }

        /// <summary>
        /// For the primary image the keyword's namespace is the domain and its name the id, e.g.
        /// :icons/star gives ("icons", "star"); a missing Image field gives (null, null). External
        /// images always use the "external-image" domain with the string field as the id.
        /// </summary>
        private static (string? domain, string? name) GetImageResourceId(this object data, bool isExternal = false)
        {
            if (isExternal)
                return ("external-image", ClojureObjectConverter.Get(data, UIField.ExternalImageKeyword)
                    .CastString());
            var externalId = ClojureObjectConverter.Get(data, UIField.Image)?.CastKeyword();
            return (externalId?.Namespace, externalId?.Name);
        }

        /// <summary>
        /// A FrameAnimation needs a RawImage and a Sprite needs an Image; any other resource leaves
        /// the graphic as it is.
        /// </summary>
        internal static Graphic ReplaceGraphicByResource(this Graphic graphic, object imageRes)
        {
            return imageRes switch
            {
                FrameAnimation => graphic.ReplaceComponentToType<RawImage>(),
                Sprite => graphic.ReplaceComponentToType<Image>(),
                _ => graphic
            };
        }

        /// <summary>
        /// Returns an Action only when an animation was started; invoking it cancels and disposes
        /// that animation's token source, so the caller must keep it to stop playback. Otherwise it
        /// returns null. Graphics other than Image or RawImage throw.
        /// </summary>
        internal static Action? UpdateGraphicWithResource(this Graphic graphic,
            object data, object imageRes, bool isExternal, bool defaultAsRaycastTarget, bool fill = true)
        {
            Action? onDispose = null;
            switch (graphic)
            {
                case Image image:
                    // A resource that is not a Sprite leaves the current sprite in place, but the
                    // fill settings are still applied.
                    if (imageRes is Sprite sprite)
                        image.sprite = sprite;
                    image.UpdateImage(data, fill);
                    break;
                case RawImage rawImg:
                    if (imageRes is FrameAnimation animatedImage)
                    {
                        var playTimes = ClojureObjectConverter.Get(data, UIField.PlayTimes).CastInt(1);
                        var cts = new CancellationTokenSource();
                        // Not awaited: the animation runs on its own until it finishes or
                        // onDispose cancels the token.
                        rawImg.UpdateRawImageByAnim(animatedImage, playTimes, cts.Token);
                        onDispose = () =>
                        {
                            cts.Cancel();
                            cts.Dispose();
                        };
                    }

                    break;
                default:
                    throw new Exception($"Not support graphic type: {graphic}");
            }

            // External images take their color from ExternalImageColor and primary images from
            // Color; the fallback passed is white when filling, else the graphic's current color.
            graphic.color = ColorFormatter.ToColor(
                ClojureObjectConverter.Get(data, isExternal ? UIField.ExternalImageColor : UIField.Color)
                    .CastString(),
                fill ? Color.white : graphic.color
            );
            // A missing RaycastTarget field falls back to defaultAsRaycastTarget when filling,
            // else keeps the current flag.
            graphic.raycastTarget = ClojureObjectConverter.Get(data, UIField.RaycastTarget).CastBool(
                fill ? defaultAsRaycastTarget : graphic.raycastTarget);
            return onDispose;
        }

        /// <summary>
        /// Under fill, missing fields reset to Simple, Horizontal, origin 0, amount 1 and
        /// counter-clockwise; without fill, each keeps the image's current value.
        /// </summary>
        private static void UpdateImage(this Image image, object data, bool fill = true)
        {
            image.type = ClojureObjectConverter.Get(data, UIField.FillType).CastKeyword()?.Name?.ToFillType()
                         ?? (fill ? Image.Type.Simple : image.type);
            // The fill method is resolved before the origin because origin names are interpreted
            // per method.
            var fillMethod = ClojureObjectConverter.Get(data, UIField.FillMethod).CastKeyword()?.Name?.ToFillMethod()
                             ?? (fill ? Image.FillMethod.Horizontal : image.fillMethod);
            image.fillMethod = fillMethod;
            image.fillOrigin = ClojureObjectConverter.Get(data, UIField.FillOrigin).CastKeyword()?.Name
                ?.ToFillOrigin(fillMethod) ?? (fill ? 0 : image.fillOrigin);
            image.fillAmount = ClojureObjectConverter.Get(data, UIField.FillAmount).CastFloat(
                fill ? 1 : image.fillAmount);
            image.fillClockwise = ClojureObjectConverter.Get(data, UIField.Clockwise).CastBool(
                !fill && image.fillClockwise);
        }

        /// <summary>
        /// Frame i stays shown for FrameDelayMs[i] milliseconds, so the delay array must be at
        /// least as long as Frames; e.g. playTimes 2 with 3 frames sets 6 textures. The last frame
        /// stays after the loops end.
        /// </summary>
        private static async Task UpdateRawImageByAnim(this RawImage rawImage,
            FrameAnimation animatedImage, int playTimes, CancellationToken token)
        {
            var frames = animatedImage.Frames;
            switch (playTimes)
            {
                // A negative count loops up to int.MaxValue times, effectively forever until
                // cancelled.
                case < 0:
                    playTimes = int.MaxValue;
                    break;
                case 0:
                    // Zero plays nothing and shows only the first frame, or null when there are no
                    // frames.
                    rawImage.texture = frames.FirstOrDefault();
                    return;
            }

            for (var t = 0; t < playTimes; t++)
            {
                for (var i = 0; i < frames.Length; i++)
                {
                    // Cancellation is checked before each frame; a cancel during Task.Delay ends
                    // the task through the delay's cancellation exception instead.
                    if (token.IsCancellationRequested) return;
                    rawImage.texture = frames[i];
                    await Task.Delay(animatedImage.FrameDelayMs[i], token);
                }
            }
        }

        internal static Image.Type ToFillType(this string name)
        {
            return name switch
            {
                null => Image.Type.Sliced,
                "sliced" => Image.Type.Sliced,
                "simple" => Image.Type.Simple,
                "tiled" => Image.Type.Tiled,
                "filled" => Image.Type.Filled,
                _ => throw new Exception("Not support fill-type " + name)
            };
        }

        /// <summary>
        /// The horizontal name is "horizon"; unknown names throw.
        /// </summary>
        internal static Image.FillMethod ToFillMethod(this string fillMethod)
        {
            return fillMethod switch
            {
                var x when x == null => Image.FillMethod.Horizontal,
                "vertical" => Image.FillMethod.Vertical,
                "horizon" => Image.FillMethod.Horizontal,
                "radial-90" => Image.FillMethod.Radial90,
                "radial-180" => Image.FillMethod.Radial180,
                "radial-360" => Image.FillMethod.Radial360,
                _ => throw new Exception("Not support fill method " + fillMethod)
            };
        }

        /// <summary>
        /// The same name can map to different origins depending on the method, e.g. "middle-left"
        /// gives OriginHorizontal.Left for Horizontal and Origin180.Left for Radial180. A name not
        /// listed for the method throws, as does any method outside the five handled. A null name
        /// gives 0.
        /// </summary>
        internal static int ToFillOrigin(this string fillOrigin, Image.FillMethod fillMethod)
        {
            if (fillOrigin == null) return 0;
            return fillMethod switch
            {
                Image.FillMethod.Vertical => fillOrigin switch
                {
                    "lower-center" => (int)Image.OriginVertical.Bottom,
                    "upper-center" => (int)Image.OriginVertical.Top,
                    _ => throw new Exception(
                        $"Not support fill origin {fillOrigin} when fill method is {fillMethod}")
                },
                Image.FillMethod.Horizontal => fillOrigin switch
                {
                    "middle-left" => (int)Image.OriginHorizontal.Left,
                    "middle-right" => (int)Image.OriginHorizontal.Right,
                    _ => throw new Exception(
                        $"Not support fill origin {fillOrigin} when fill method is {fillMethod}")
                },
                Image.FillMethod.Radial90 => fillOrigin switch
                {
                    "lower-left" => (int)Image.Origin90.BottomLeft,
                    "lower-right" => (int)Image.Origin90.BottomRight,
                    "upper-left" => (int)Image.Origin90.TopLeft,
                    "upper-right" => (int)Image.Origin90.TopRight,
                    _ => throw new Exception(
                        $"Not support fill origin {fillOrigin} when fill method is {fillMethod}")
                },
                Image.FillMethod.Radial180 => fillOrigin switch
                {
                    "lower-center" => (int)Image.Origin180.Bottom,
                    "upper-center" => (int)Image.Origin180.Top,
                    "middle-left" => (int)Image.Origin180.Left,
                    "middle-right" => (int)Image.Origin180.Right,
                    _ => throw new Exception(
                        $"Not support fill origin {fillOrigin} when fill method is {fillMethod}")
                },
                Image.FillMethod.Radial360 => fillOrigin switch
                {
                    "lower-center" => (int)Image.Origin360.Bottom,
                    "upper-center" => (int)Image.Origin360.Top,
                    "middle-left" => (int)Image.Origin360.Left,
                    "middle-right" => (int)Image.Origin360.Right,
                    _ => throw new Exception(
                        $"Not support fill origin {fillOrigin} when fill method is {fillMethod}")
                },
                _ => throw new Exception(
                    $"Not support fill origin {fillOrigin} when fill method is {fillMethod}"),
            };
        }
    }
}
