/*
 * Declares the theme identifiers, serializable maps from a theme to a color or to an active flag,
 * and a struct that carries the selected theme.
 */
using System;
using UnityEngine;

namespace Components
{
    public enum ThemeType
    {
        /// <summary>
        /// Values start at 1, so a default ThemeModel holds 0, which matches no named theme.
        /// </summary>
        SC50 = 1,
        SC55 = 2
    }

    [Serializable]
    public class ColorConfig : SerializableKeyValue<ThemeType, Color>
    {
    }

    [Serializable]
    public class ThemeActiveConfig : SerializableKeyValue<ThemeType, bool>
    {
    }

    public struct ThemeModel
    {
        public ThemeType themeType;
        
        public ThemeModel(ThemeType themeType)
        {
            this.themeType = themeType;
        }
    }
}
