/*
 * A Unity UI text log: Append adds to the bottom of the existing text and scrolls down, and
 * ClearContent empties the text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.GameRecord {
    /// <summary>
    /// A plain scrolling text log: each Append adds one line.
    /// </summary>
    public class SimpleTextLogView : MonoBehaviour {
        [SerializeField] private Text txtContent;
        [SerializeField] private ScrollRect scrollRect;

        public void Append(string line) {
            // The first line goes in without a leading newline; each later line is joined to the
            // existing text with "\n".
            txtContent.text = string.IsNullOrEmpty(txtContent.text) ? line : txtContent.text + "\n" + line;
            if (scrollRect != null) {
                // A vertical position of 0 is the bottom of a ScrollRect, so the newest line comes
                // into view; scrollRect may be left unset.
                scrollRect.verticalNormalizedPosition = 0;
            }
        }

        public void ClearContent() {
            txtContent.text = string.Empty;
        }
    }
}
