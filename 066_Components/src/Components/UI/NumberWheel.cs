using UnityEngine;

namespace Components.UI
{
    /// <summary>
    /// A wheel that picks a whole number; NumberWheelValueChangedEvent carries it with the value.
    /// </summary>
    public class NumberWheel : MonoBehaviour
    {
    }
}
