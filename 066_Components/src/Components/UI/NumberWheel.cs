using UnityEngine;

namespace Components.UI
{
    /// <summary>
    /// A wheel that picks a whole number; every change of value is announced with the wheel itself.
    /// </summary>
    public class NumberWheel : MonoBehaviour
    {
        [SerializeField] private int _value;
        public NumberWheelValueChangedEvent onValueChanged = new NumberWheelValueChangedEvent();

        public int value
        {
            get => _value;
            set
            {
                if (_value == value) return;
                _value = value;
                onValueChanged.Invoke(_value, this);
            }
        }
    }
}
