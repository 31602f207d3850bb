/*
 * Renders a string as a QR code into a RawImage, using the size and border-removal setting from
 * QrCodeViewOptions and a configurable character set. If encoding throws, it clears the image's
 * texture and logs the exception instead of propagating it.
 */
#region

using System;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Components.QRCode
{
    public class QRCodeView : MonoBehaviour
    {
        [SerializeField] private string qrCharacterSet = "utf-8";

        [SerializeField]
        private QrCodeViewOptions qrCodeViewOption;

        [SerializeField]
        private RawImage qrCodeImg;

        public void Show(string text)
        {
            try
            {
                var option = new ZXing.QrCode.QrCodeEncodingOptions()
                {
                    Width = qrCodeViewOption.Width,
                    Height = qrCodeViewOption.Height,
                    CharacterSet = qrCharacterSet
                };
                qrCodeImg.texture = QRCodeGenerator.Encode(text, qrCodeViewOption.isRemoveBorders, option);
            }
            catch (Exception e)
            {
                qrCodeImg.texture = null;
                DebugWrapper.LogException(e);
            }
        }
    }

    /// <summary>
    /// Inspector settings read by QRCodeView.Show; by default the code is 256×256 with its white
    /// borders removed.
    /// </summary>
    [Serializable]
    public class QrCodeViewOptions
    {
        public int Height = 256;
        public int Width = 256;
        public bool isRemoveBorders = true;
    }
}
