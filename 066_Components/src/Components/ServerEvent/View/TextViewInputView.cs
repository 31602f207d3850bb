/*
 * A single labelled text field whose content can be read back and checked against an optional
 * regular expression. SetInfo fills in the title and placeholder, stores the pattern and forwards
 * every text change to the model's callback.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Components.ServerEvent.View
{
    public class TextViewInputView : MonoBehaviour
    {
        public class Model
        {
            public string title;
            public string placeholder;
            public string verity;
            public System.Action onValueChange;
        }
        [SerializeField] private Text titleText;

        [SerializeField] private InputField inputField;

        private string _verify;

        public void SetInfo( Model model)
        {
            titleText.text = model.title;
            inputField.placeholder.GetComponent<Text>().text = model.placeholder;
            // This adds a listener without removing earlier ones, so each further SetInfo on the
            // same instance adds another callback.
            inputField.onValueChanged.AddListener(_ => model.onValueChange?.Invoke());
            _verify = model.verity;
        }

        public string GetInfo()
        {
            return inputField.text;
        }

        public bool Verity()
        {
            // An empty or null pattern accepts anything, even empty text; otherwise empty text
            // fails and the text only needs to contain a match, e.g. the pattern \d+ accepts
            // "ab12" because IsMatch is not anchored.
            return string.IsNullOrEmpty(_verify) || (!string.IsNullOrEmpty(GetInfo()) && Regex.IsMatch(GetInfo(), _verify));
        }

    }
}
