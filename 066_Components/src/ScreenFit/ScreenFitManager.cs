/*
 * Computes the screen's safe area and applies it to RectTransform offsets for notched and
 * tall-aspect devices. IsNeedFitScreen gates the fitting MonoBehaviours, which then read SafeArea
 * and call FitToArea, UnFitToArea or UnFitWidth. Every value is read live from Screen, so results
 * follow the current resolution and orientation.
 */
using System;
using Components;
using UnityEngine;

namespace ScreenFit
{
    public class ScreenFitManager
    {
        public static bool IsNeedFitScreen()
        {
            return IsNotchDevice || IsFullScreenDevices;
        }

        private const float IndentRate = 0.05f;

        public static Rect SafeArea
        {
            get
            {
                // 设备不支持SafeArea时会为直接返回Rect(0, 0, Screen.width, Screen.height);
                Rect safeArea = Screen.safeArea;  
                // Only horizontal insets are kept: the area spans the full screen height.
                safeArea.y = 0;
                safeArea.height = Screen.height;
                
                if (FeatureConfig.IsAndroid && IsOrientationLandscape) {
                  // The wider of the two side margins is used on both sides, so the area becomes
                  // symmetric.
                  var deltaMargin = (int)Math.Max(safeArea.xMin, Screen.width - safeArea.xMax);
                  // Android不是刘海屏并且不是正常的长索屏幕下左右分别增加defaultMargin距离 20220207本身设计分辨率1870 实际1920；

                  if (deltaMargin == 0 && IsFullScreenDevices)
                  {
                      // With IndentRate 0.05, a 2400-wide screen with no reported margin gets 120
                      // pixels on each side, giving xMin 120 and xMax 2280.
                      deltaMargin = (int)(Screen.width * IndentRate);
                  }

                  safeArea.xMin = deltaMargin;
                  safeArea.xMax = Screen.width - deltaMargin;
                }
                
                return safeArea;
            }
        }

        /// <summary>
        /// Sets the offsets so the rect is inset from its anchors by the area's margins; a
        /// 120-pixel side margin gives offsetMin.x 120 and offsetMax.x -120.
        /// </summary>
        public static void FitToArea(ref RectTransform target, Rect area)
        {
            float left = area.xMin;
            float right = -(Screen.width - area.xMax);
            float bottom = area.yMin;
            float top = -(Screen.height - area.yMax);

            target.offsetMax = new Vector2(right, top);
            target.offsetMin = new Vector2(left, bottom);
        }

        /// <summary>
        /// The mirror of FitToArea: the offsets push the rect out past its anchors by the margins
        /// instead of in.
        /// </summary>
        public static void UnFitToArea(ref RectTransform target, Rect area)
        {
            float left = -area.xMin;
            float right = Screen.width - area.xMax;
            float bottom = -area.yMin;
            float top = Screen.height - area.yMax;
            
            target.offsetMax = new Vector2(right, top);
            target.offsetMin = new Vector2(left, bottom);
        }
        
        /// <summary>
        /// Like UnFitToArea but horizontal only; the vertical offsets are kept.
        /// </summary>
        public static void UnFitWidth(ref RectTransform target, Rect area)
        {
            float left = -area.xMin;
            float right = Screen.width - area.xMax;
            target.offsetMax = new Vector2(right, target.offsetMax.y);
            target.offsetMin = new Vector2(left, target.offsetMin.y);
        }
        
        /// <summary>
        /// True when the safe area differs from the screen in width or in height, compared after
        /// truncating to int.
        /// </summary>
        private static bool IsNotchDevice =>
            Screen.width == (int) Screen.safeArea.width ? Screen.height != (int)Screen.safeArea.height : true;

        private static bool IsOrientationLandscape    
            => Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeRight;

        /// <summary>
        /// 大于或等于2是指全面屏机器
        /// </summary>
        private static bool IsFullScreenDevices
        {
            get
            {
                float value;
                // Divides the long side by the short side, so orientation does not matter:
                // 2340x1080 gives about 2.17 and counts, while 1920x1080 gives 1.78 and does not.
                if (Screen.width > Screen.height) 
                    value = (float) Screen.width / Screen.height;
                else
                    value = (float) Screen.height / Screen.width;
                return value >= 2;
            }
        }
    }
}
