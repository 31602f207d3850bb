using UnityEngine.Events;
using UnityEngine.UI;

namespace UIComponents.Main
{
    /// <summary>
    /// A Text that tells its listeners each time the shown text changes.
    /// </summary>
    public class TextWithNotification : Text
    {
        public UnityEvent<string> textChanged = new UnityEvent<string>();

        public override string text
        {
            get => base.text;
            set
            {
                if (base.text == value) return;
                base.text = value;
                textChanged.Invoke(value);
            }
        }
    }
}
