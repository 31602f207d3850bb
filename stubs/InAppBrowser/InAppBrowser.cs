// Stand-in for the In-App Browser plug-in: OpenURL with its display options; this host has no native in-app browser, so the page goes to the system browser.
using UnityEngine;

public static class InAppBrowser
{
    public struct EdgeInsets
    {
        public int top, bottom, left, right;

        public EdgeInsets(int top, int bottom, int left, int right)
        {
            this.top = top;
            this.bottom = bottom;
            this.left = left;
            this.right = right;
        }
    }

    public class DisplayOptions
    {
        public string pageTitle;
        public string backButtonText;
        public bool displayURLAsPageTitle = true;
        public bool hidesHistoryButtons;
        public EdgeInsets insets;
        public bool pinchAndZoomEnabled;
        public bool mixedContentCompatibilityMode;
    }

    public static void OpenURL(string url, DisplayOptions displayOptions)
    {
        Application.OpenURL(url);
    }
}
