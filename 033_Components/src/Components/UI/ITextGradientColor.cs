/*
 * Declares SetColors, which takes an array of Unity Color values.
 */
using UnityEngine;

namespace Components.UI
{
    public interface ITextGradientColor
    {
        void SetColors(Color[] color);
    }
}
