using System;
using LitJson;

namespace MoreMountains.NiceVibrations
{
    /// <summary>
    /// A haptic pattern: durations in milliseconds and the haptic type of each step.
    /// </summary>
    [Serializable]
    public class VibrationData
    {
        public int[] Patterns;
        public HapticTypes[] HapticTypeses;
    }

    public static class VibrationDebugTool
    {
        /// <summary>
        /// Reads a VibrationData from its JSON text; null or empty text gives null.
        /// </summary>
        public static VibrationData Deserialization(string data)
        {
            return string.IsNullOrEmpty(data) ? null : JsonMapper.ToObject<VibrationData>(data);
        }
    }
}
