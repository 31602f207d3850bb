/*
 * Decoration bit flags for the versus screen; All is Background|Sofa, value 3.
 */
using System;
using UnityEngine;

namespace Components.UI.VersusScreen
{
    [Flags]
    public enum VersusDecorations
    {
        None = 0,
        Background = 1 << 0,
        Sofa = 1 << 1,
        All = Background | Sofa
    }
}
