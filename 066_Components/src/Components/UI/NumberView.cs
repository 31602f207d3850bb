using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    /// <summary>
    /// A number shown in a Text through a format; the first of the given colors tints it.
    /// </summary>
    public class NumberView : MonoBehaviour
    {
        public Text text;
        [SerializeField] private string format = "{0}";

        public void Show(long number)
        {
            gameObject.SetActive(true);
            text.text = string.Format(format, number);
        }

        public void Show(bool visible)
        {
            gameObject.SetActive(visible);
        }

        public void Clear()
        {
            text.text = "";
        }

        public void SetColor(Color[] colors)
        {
            if (colors != null && colors.Length > 0) text.color = colors[0];
        }
    }
}
