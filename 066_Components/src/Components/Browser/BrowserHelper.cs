/*
 * Opens a URL in the browser that suits the platform. Empty URLs are ignored. On a device build it
 * uses the native in-app browser, on Windows the game's own inner browser, and elsewhere the
 * system browser through Unity. onClose is passed on only on the Windows path.
 */
using System;

namespace Components.Browser
{
    public static class BrowserHelper
    {
        public static void OpenURL(string url, string sTitle = "", string sBack = "返回游戏",
            Action onClose = null)
        {
            // A null or empty URL returns at once, so no browser is opened and onClose is never
            // called.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            //移动端使用原生浏览器
            if (FeatureConfig.IsMobile && !FeatureConfig.IsInEditor)
            {
                InAppBrowser.OpenURL(url,
                    new InAppBrowser.DisplayOptions()
                    {
                        backButtonText = sBack,
                        displayURLAsPageTitle = false,
                        pageTitle = sTitle,
                        hidesHistoryButtons = true,
                        insets = new InAppBrowser.EdgeInsets(0, 0, 0, 0),
                        pinchAndZoomEnabled = FeatureConfig.IsIOS,
                        mixedContentCompatibilityMode = FeatureConfig.IsAndroid,
                    });
                return;
            }

            // Only this branch receives sTitle, sBack and onClose together.
            if (FeatureConfig.IsWindows)
            {
                InnerBrowser.Instance.OpenURL(url, sTitle, sBack, onClose);
                return;
            }

            UnityEngine.Application.OpenURL(url);
        }
    }
}
