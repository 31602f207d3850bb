/*
 * Drives the package button from a model. When the model is hidden, it deactivates the button and
 * fires Exit. Otherwise it stores the click handler, picks an animator trigger by status and shows
 * a timed tip whose text depends on the status.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

using Components.UIAnimation;

namespace Components.Prop.View
{
    public class PropertyPackageBtnView : ModelingViewInTime<PropertyPackageBtnModel>
    {
        public Animator animator;
        public UIAnimationInOutPlaylist uiPlayList;
        public Text tip;
        private const string CAN_USE = "你有道具可以使用咯";
        private const string WILL_BE_EXPIRED = "道具即将过期，请及时使用";
        private const string NEW_PROP_ENTER = "您购买的道具\"{0}\"在这里";
        public float tipDuration = 3;
        private System.Action onClickEvent;
        public GameObject propBtnBG;

        protected override void UpdateModel(PropertyPackageBtnModel model, ref float timeTaken)
        {
            // The button and its optional background both follow isShow.
            gameObject.SetActive(model.isShow);
            if (propBtnBG != null)
            {
                propBtnBG.SetActive(model.isShow);
            }
            if (!model.isShow)
            {
                animator.SetTrigger("Exit");
                return;
            }
            this.onClickEvent = model.onClick;
            // Both available statuses share one trigger; every other status, including
            // EmptyPackage and None, fires Exit.
            switch (model.status)
            {
                case PropertyPackageBtnStatus.HasAvailableProp:
                case PropertyPackageBtnStatus.PropWillBeExpiredQuickly:
                    animator.SetTrigger("AvailableProp");
                    break;
                case PropertyPackageBtnStatus.NewPropEnter:
                    animator.SetTrigger("NewPropEnter");
                    break;
                default:
                    animator.SetTrigger("Exit");
                    break;
            }

            this.PlayTip(model.status, model.propName);
        }

        public void PlayTip(PropertyPackageBtnStatus status, string propName)
        {
            // Statuses without a message leave the tip empty, so it is only played out.
            var tip = string.Empty;
            switch (status)
            {
                case PropertyPackageBtnStatus.HasAvailableProp:
                    tip = CAN_USE;
                    break;
                case PropertyPackageBtnStatus.PropWillBeExpiredQuickly:
                    tip = WILL_BE_EXPIRED;
                    break;
                case PropertyPackageBtnStatus.NewPropEnter:
                    tip = string.Format(NEW_PROP_ENTER, propName);
                    break;
            }

            this.tip.text = tip;
            // The tip sequence carries the text as its id, so DOKill stops an earlier timer before
            // its delayed play-out can hide the new tip.
            this.tip.DOKill();
            this.uiPlayList.PlayOut();
            if (!string.IsNullOrEmpty(this.tip.text))
            {
                var seq = DOTween.Sequence().SetId(this.tip).AppendCallback(() => { this.uiPlayList.PlayIn(); }).AppendInterval(tipDuration).AppendCallback(() => { this.uiPlayList.PlayOut(); });
            }
        }

        public void CloseTip()
        {
            this.uiPlayList.PlayOut();
        }

        public void OnClick()
        {
            // Invokes the click handler from the last shown model, if there is one.
            if (this.onClickEvent != null) this.onClickEvent();
        }
    }
}
