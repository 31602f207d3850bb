/*
 * Turns text into Unity textures holding QR codes, using ZXing's BarcodeWriter. Without border
 * removal, the writer's Color32 output is copied into a texture of the requested size. With border
 * removal, the encoded BitMatrix is cropped to its enclosing rectangle and painted pixel by pixel,
 * so the texture takes the cropped size instead.
 */
#region

using UnityEngine;
using UnityEngine.UI;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

#endregion

namespace Components.QRCode
{
    public class QRCodeGenerator
    {
        /// <summary>
        /// Shared 256×256 options, used whenever no options are passed.
        /// </summary>
        private static readonly QrCodeEncodingOptions DefaultOptions = new QrCodeEncodingOptions()
        {
            Width = 256,
            Height = 256
        };

        public static void GenerateQRCode(RawImage rawImg, string textForEncoding)
        {
            rawImg.texture = Encode(textForEncoding);
        }

        public static Texture2D Encode(string textForEncoding, bool removeWhiteBorders, int width, int height)
        {
            var options = new QrCodeEncodingOptions()
            {
                Width = width,
                Height = height
            };
            return Encode(textForEncoding, removeWhiteBorders, options);
        }

        public static Texture2D Encode(string textForEncoding, bool removeWhiteBorders = false,
            QrCodeEncodingOptions options = null)
        {
            // A null options argument falls back to DefaultOptions.
            options = options ?? DefaultOptions;

            var writer = new BarcodeWriter()
            {
                Format = BarcodeFormat.QR_CODE,
                Options = options,
            };

            if (removeWhiteBorders)
            {
                var bitMatrix = writer.Encode(textForEncoding);
                return BitMaxtrixToTexture2D(DeleteWhiteBorders(bitMatrix));
            }

            // The texture is sized from the options so it can take the writer's pixel array.
            var texture = new Texture2D(options.Width, options.Height);
            var color32 = writer.Write(textForEncoding);
            texture.SetPixels32(color32);
            texture.Apply();
            return texture;
        }

        /// <summary>
        /// getEnclosingRectangle returns left, top, width and height, and dark modules are copied
        /// from that window. For example, [20, 20, 216, 216] yields a 216×216 matrix.
        /// </summary>
        private static BitMatrix DeleteWhiteBorders(BitMatrix matrix)
        {
            var rect = matrix.getEnclosingRectangle();
            var width = rect[2];
            var height = rect[3];
            var result = new BitMatrix(width, height);
            result.clear();
            for (var x = 0; x < width; x++)
            {
                for (var y = 0; y < height; y++)
                {
                    if (matrix[x + rect[0], y + rect[1]])
                    {
                        result[x, y] = true;
                    }
                }
            }

            return result;
        }

        private static Texture2D BitMaxtrixToTexture2D(BitMatrix bitMatrix)
        {
            var width = bitMatrix.Width;
            var height = bitMatrix.Height;
            Debug.Log($"w={width},h={height}");
            var texture = new Texture2D(width, height);

            for (var x = 0; x < width; x++)
            {
                for (var y = 0; y < height; y++)
                {
                    // Flips rows, because BitMatrix rows run top-down while Texture2D row 0 is at
                    // the bottom; for height 216, y = 0 is written to row 215.
                    var px = height - 1 - y;
                    if (bitMatrix[x, y])
                    {
                        texture.SetPixel(x, px, Color.black);
                    }
                    else
                    {
                        texture.SetPixel(x, px, Color.white);
                    }
                }
            }

            texture.Apply();

            return texture;
        }
    }
}
