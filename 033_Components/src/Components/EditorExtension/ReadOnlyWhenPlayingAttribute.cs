/*
 * Empty Unity PropertyAttribute that serves as a marker; it holds no data.
 */
using UnityEngine;

namespace Components.EditorExtension
{
    public class ReadOnlyWhenPlayingAttribute : PropertyAttribute
    {
    }
}
