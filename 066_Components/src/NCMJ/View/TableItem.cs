/*
 * Shows one table row with a type text and a count text, each kept in sync with its property. Show
 * and Reset use the assigned in/out animation; without one, Show falls back to a plain playlist
 * and Reset does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace NCMJ.View
{
    public class TableItem : MonoBehaviour
    {
        [SerializeField]
        Text typeText;
        [SerializeField]
        Text countText;

        [SerializeField]
        Components.UIAnimation.UIAnimationInOutPlaylist uiAnim;

        string type;
        string count;

        public string Type
        {
            get { return type; }

            // The setter writes both the stored field and the visible text, so the two always
            // match.
            set
            {
                type = value;
                typeText.text = type;
            }
        }

        public string Count
        {
            get { return count; }

            set
            {
                count = value;
                countText.text = count;
            }
        }

        public Tween Show()
        {
            if(uiAnim != null) {
                return uiAnim.PlayIn().tween;
            } else {
                // Without uiAnim, a UIAnimationPlaylist on this object is played and its tween
                // returned.
                return GetComponent<Components.UIAnimation.UIAnimationPlaylist>().Play().tween;
            }
        }

        public void Reset()
        {
            // Without uiAnim there is no out-animation, so the row is left as it is.
            if(uiAnim != null) {
                uiAnim.PlayOut();
            }
        }
    }
}
