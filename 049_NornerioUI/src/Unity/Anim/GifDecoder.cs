/*
 * Decodes GIF bytes into a FrameAnimation in two stages. A Task.Run parses each image block into a
 * pixel array and a delay, then the code after the await builds one Texture2D per frame.
 * Cancellation noticed before the textures are built yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using ThreeDISevenZeroR.UnityGifDecoder.Model;
using UnityEngine;
using GifStream = ThreeDISevenZeroR.UnityGifDecoder.GifStream;

namespace Nornerio.UI.Unity.Anim {
    public static class GifDecoder {
        public static async Task<FrameAnimation> DecodeGif(this byte[] data, CancellationToken token) {
            var colorList = new List<Color32[]>();
            var frameDelayMs = new List<int>();
            int width = 0;
            int height = 0;
            try {
            await Task.Run(() => {
                using var gifStream = new GifStream(data);
                gifStream.ReadHeader();
                width = gifStream.Header.width;
                height = gifStream.Header.height;

                while (gifStream.HasMoreData) {
                    if (token.IsCancellationRequested) {
                        // Returning here only ends the task; the check after the await turns it
                        // into a null result.
                        return;
                    }
                    switch (gifStream.CurrentToken) {
                        case GifStream.Token.Image:
                            GifImage gifImage = gifStream.ReadImage();
                            // Clone gives each stored frame its own array, separate from the
                            // decoder's buffer.
                            colorList.Add((Color32[]) gifImage.colors.Clone());
                            frameDelayMs.Add((int) gifImage.SafeDelayMs);
                            break;
                        default:
                            gifStream.SkipToken();
                            break;
                    }
                }
            }, token);
            } catch (OperationCanceledException) when (token.IsCancellationRequested) {
                return null;
            }
            if (token.IsCancellationRequested) {
                return null;
            }
            // Select is deferred, so the textures are only created when ToArray runs below.
            var textures = colorList.Select(colors => {
                // Every frame uses the header's width and height, so each color array must hold
                // width × height pixels for SetPixels32.
                var texture = new Texture2D(width, height, TextureFormat.RGBA32, false);
                texture.SetPixels32(colors);
                // Compress(false) takes the faster, lower-quality path, and Apply(false, true)
                // skips mipmaps and drops the CPU-side copy, so the pixels can no longer be read
                // back.
                texture.Compress(false);
                texture.Apply(false, true);
                return (Texture) texture;
            });
            return new FrameAnimation {
                Frames = textures.ToArray(),
                FrameDelayMs = frameDelayMs.ToArray()
            };
        }
    }
}
