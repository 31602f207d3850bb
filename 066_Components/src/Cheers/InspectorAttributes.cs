using System;
using UnityEngine;

namespace Cheers
{
    /// <summary>
    /// Shows a button in the inspector that calls the method; name is the button text, the
    /// method's name when null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ClickMeAttribute : Attribute
    {
        public readonly string Name;

        public ClickMeAttribute(string name = null)
        {
            Name = name;
        }
    }

    /// <summary>
    /// A help box with the text above the field in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HelpAttribute : PropertyAttribute
    {
        public readonly string Text;

        /// <summary>
        /// The help box starts unfolded.
        /// </summary>
        public bool IsExpanded { get; set; }

        public HelpAttribute(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// The field is shown in the inspector but cannot be edited there.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ReadOnlyAttribute : PropertyAttribute
    {
    }

    /// <summary>
    /// An enum field edited as a set of flags.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class FlagEnumAttribute : PropertyAttribute
    {
    }
}
