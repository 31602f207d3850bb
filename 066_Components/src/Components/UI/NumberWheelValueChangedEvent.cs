/*
 * Serializable UnityEvent carrying an int and a NumberWheel.
 */
using System;
using UnityEngine.Events;

namespace Components.UI
{
    [Serializable]
    public class NumberWheelValueChangedEvent : UnityEvent<int, NumberWheel> {}
}
