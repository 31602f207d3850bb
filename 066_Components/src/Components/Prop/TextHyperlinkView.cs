/*
 * Shows a hyperlink text, with an optional description and suffix, each time a Model arrives. It
 * plays the PlayableDirector and reports the timeline length as timeTaken. A DOTween sequence
 * keyed to this view hides the texts once that time has passed. ShowMsg publishes a hyperlink-only
 * Model on the given PubSub or on App.viewModelPubsub.
 */
using DG.Tweening;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using UnityEngine.Playables;
using Components.UI;

namespace Components.Prop
{
    public class TextHyperlinkView : ModelingViewInTime<TextHyperlinkView.Model>
    {
        [SerializeField] PlayableDirector pd;
        [SerializeField] FlagView vText;
        [SerializeField] FlagView vDescriptionText;
        [SerializeField] FlagView vSuffix;

        protected override void UpdateModel(Model model, ref float timeTaken) {
            // Killing the previous sequence runs its onKill, which hides the texts. This must
            // happen before the new texts are shown, or the old callback would hide them.
            DOTween.Kill(this);
            // The description view is shown only when the text is non-empty.
            vDescriptionText.Show(!string.IsNullOrEmpty(model.DescriptionalText)).Show(model.DescriptionalText, false);
            vText.Show(true).Show(model.Hyperlink, false);
            vSuffix.Show(model.SuffixText, true);
            pd.Play();
            // The timeline duration in seconds becomes the time this model occupies.
            timeTaken = (float) pd.duration;
            // The sequence is empty apart from its delay, so it finishes after timeTaken and is
            // then killed, which fires onKill and hides both texts.
            DOTween.Sequence().SetId(this).SetDelay(timeTaken).onKill = () => {
                vText.Show(false);
                vDescriptionText.Show(false);
            };
        }

        public class Model
        {
            public string Hyperlink;
            public string DescriptionalText;
            public string SuffixText;

            public Model(string descriptionalText, string textHyperlink, string suffixText = null) : this(textHyperlink) {
                DescriptionalText = descriptionalText;
                SuffixText = suffixText;
            }

            public Model(string textHyperlink) {
                Hyperlink = textHyperlink;
            }
        }

        #region 推荐的静态见工具方法，

        public static void ShowMsg(string msg, PubSub pubSub = null) {
            // Only the hyperlink is set, so description and suffix stay null.
            pubSub = pubSub ?? App.viewModelPubsub;
            pubSub.Publish(new Model(msg));
        }

        #endregion

    }


}
