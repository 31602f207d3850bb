/*
 * Mask object contract: return a Rect and accept a visibility flag.
 */
using UnityEngine;

namespace ViewComponents.Runtime.Script.Prop.ScrollRectMask
{
    public interface IMaskObject
    {
        Rect GetRect();

        void SetVisible(bool isVisible);
    }
}
