/*
 * Shows a text bubble with optional in/out playlists and a background, and hides it again after a
 * delay. Each public call first kills the DOTween sequences tagged with this view, so a newer
 * showText or hideText cancels any pending hide from an earlier call. OnHidden is the shared end
 * state: it deactivates the view and background and clears the text.
 */
using Components;
using Components.UIAnimation;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    public class BubbleView : MonoBehaviour
    {
        [SerializeField] private Text txtInfo;
        [Components.Attributes.AllowNone] [SerializeField] private UIAnimationInOutPlaylist inout;
        [Components.Attributes.AllowNone] [SerializeField] private GameObject bg;
        [Components.Attributes.AllowNone] [SerializeField] private UIAnimationInOutPlaylist bgInout;

        public void showText(string txt, float time)
        {
            DOTween.Kill(this);

            if (inout != null)
            {
                inout.PlayOut();
            }

            if (bgInout != null)
            {
                bgInout.PlayOut();
            }

            // A time in [0, 0.001) hides at once. A negative time falls through and shows the
            // bubble with no timed hide, because the later check needs time > 0.
            if (0f <= time && time < 0.001f)
            {
                OnHidden();
                return;
            }
           
            gameObject.SetActive(true);
            if (bg != null)
            {
                bg.SetActive(true);
            }

            if (inout != null)
            {
                inout.PlayIn();
            }

            if (bgInout != null)
            {
                bgInout.PlayIn();
            }

            txtInfo.text = txt;
            if (time > 0)
            {
                // Example: time 3 shows the text now. After 3 seconds the out playlist runs and
                // its tween completion calls OnHidden; with no out playlist the bubble hides right
                // after the delay.
                DOTween.Sequence().SetId(this)
                  .SetDelay(time).onComplete += () =>
                  {
                      if (inout != null)
                      {
                          inout.PlayOut().tween.OnComplete(OnHidden);
                      }
                      else
                      {
                          OnHidden();
                      }
                  };
            }
        }

       private void OnHidden() {
          
           DOTween.Kill(this);
           gameObject.SetActive(false);
            if (bg != null)
            {
                bg.SetActive(false);
            }
            txtInfo.text = "";
        }

        public void hideText(float time)
        {
            DOTween.Kill(this);

            // Unlike showText, any time up to 0.001, negative included, hides immediately.
            if (time <= 0.001f)
            {
                OnHidden();
                return;
            }

            DOTween.Sequence().SetId(this)
                   .SetDelay(time).onComplete += OnHidden;
        }
    }
}
