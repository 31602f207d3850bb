/*
 * Static helpers that read Unity's Screen to describe the display. They give an aspect-ratio
 * label, the diagonal in inches from the pixel size and DPI, and a device class chosen by
 * orientation and diagonal. Used as a component, it also draws a debug label with width, height,
 * DPI and inches on every OnGUI pass. SuggestedGridDimensions supplies ResponsiveGrid's
 * ByScreenSize counts and returns a constant 8 columns by 3 rows whatever the screen.
 */
using System.Globalization;
using UnityEngine;

namespace Components.Layout.Responsive
{
    public class ScreenParams : MonoBehaviour
    {

        private const float SmartphoneMaxInches = 7f;
        private const float TabletMaxInches = 10f;

        public static float Width => Screen.width;
        public static float Height => Screen.height;
        public static float DPI
        {
            get
            {
                // Screen.dpi is 0 when Unity does not know it. Any value outside 25 to 1000 falls
                // back to 150, so the inch calculation never divides by zero.
                if (Screen.dpi < 25f || Screen.dpi > 1000f)
                {
                    return 150f;
                }
                return Screen.dpi;
            }

        }

        /// <summary>
        /// 16:9, 16:10, 3:2
        /// </summary>
        public static string AspectRatio
        {
            get
            {
                var ratio = ScreenParams.Width / ScreenParams.Height;
                // Rounding uses the invariant culture, so the separator is always '.'. For
                // example, 1920/1080 = 1.777… becomes "1.78" and maps to 16:9, and any ratio not
                // listed maps to 16:10.
                var ratioStr = ratio.ToString("F2", CultureInfo.InvariantCulture).Substring(0, 4);
                switch (ratioStr)
                {
                    case "1.78":
                        return "16:9";
                    case "1.33":
                        return "4:3";
                    case "1.50":
                        return "3:2";
                    default:
                        return "16:10";
                }
            }
        }

        public static DeviceScreen DeviceScreen
        {
            get
            {
                float inches = CalculateScreenInches();

                // A screen is landscape only when it is wider than tall, so a square screen counts
                // as portrait. For example, 1920×1080 at 96 DPI gives about 2203 / 96 ≈ 22.9
                // inches, which is PCLandscape.
                if (ScreenParams.Width > ScreenParams.Height)
                {
                    if (inches < 7f)
                    {
                        return DeviceScreen.SmartphoneLandscape;
                    }
                    if (inches < TabletMaxInches)
                    {
                        return DeviceScreen.TabletLandscape;
                    }
                    return DeviceScreen.PCLandscape;
                }

                if (inches < 7f)
                {
                    return DeviceScreen.SmartphonePortrait;
                }
                if (inches < TabletMaxInches)
                {
                    return DeviceScreen.TabletPortrait;
                }
                return DeviceScreen.PCPortrait;
            }
        }

        private static float CalculateScreenInches()
        {
            return Mathf.Sqrt(Width * Width + Height * Height) / DPI;
        }


        public static GridDimensions SuggestedGridDimensions()
        {
            return new GridDimensions(8, 3);
        }

        private string BuildString()
        {
            return $"W:{Width}, H:{Height}, DPI:{DPI}, IN:{CalculateScreenInches()}";
        }

        private void OnGUI()
        {
            GUI.Label(new Rect(0, 0, Screen.width, 30), BuildString());
        }
    }
}
