using UnityEngine;
using ViewComponents.Data;

namespace Generic
{
    public static class UIUtils
    {
        /// <summary>
        /// Wraps text in a rich-text color tag, e.g. "on" in green gives "&lt;color=#00FF00FF&gt;on&lt;/color&gt;".
        /// </summary>
        public static string WrapColor(this string text, Color color)
        {
            return ColorString.ColorRichText(text, color);
        }

        /// <summary>
        /// The outermost Canvas above (or on) the transform, or null when there is none.
        /// </summary>
        public static Canvas getRootCanvas(Transform transform)
        {
            var canvas = transform.GetComponentInParent<Canvas>();
            return canvas != null ? canvas.rootCanvas : null;
        }
    }
}
