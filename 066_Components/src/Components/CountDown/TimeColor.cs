/*
 * Serializable pair tying a float time to a Unity color.
 */
using System;

using UnityEngine;

namespace Components.CountDown
{
    [Serializable]
    public struct TimeColor
    {
        public float Time;
        public Color Color;
    }
}
