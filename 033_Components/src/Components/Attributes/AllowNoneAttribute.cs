/*
 * Marker attribute allowed on any target; it holds no data or behavior.
 */
using System;

namespace Components.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class AllowNoneAttribute : Attribute
    {
    }
}
