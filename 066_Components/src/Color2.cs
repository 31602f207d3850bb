/*
 * Holds a top and a bottom colour and converts implicitly to a two-element array in that order.
 */
using System;
using UnityEngine;

[Serializable]
public class Color2
{
    public Color topColor;
    public Color bottomColor;
    public static implicit operator Color[] (Color2 c2)
    {
        return new Color[] {
            c2.topColor,
            c2.bottomColor
        };
    }
}
