/*
 * Platform select panel that is shown and hidden through a DOTween in/out animation. Each update
 * either closes the panel or sets the mask and optional QR code, binds each platform button to the
 * model's onSelect, shows the in-game friend button, and stores the cancel callback and close
 * behaviour that Cancel later uses.
 */
using System;
using Components.Attributes;
using Components.QRCode;
using Components.UI;
using Components.UIAnimation;
using Components.UniShare;
using DG.Tweening;
using GameBase;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Components.Share
{
    [EventQueueMessage("", "game.ncmj.view")]
    public class ShareSelectViewModel
    {
        /// <summary>
        /// When true, the panel only plays its out animation, and every other field is ignored.
        /// </summary>
        public bool close;
        public Action<SocialPlatform> onSelect;
        public Action onClose;
        public bool isShowMask;
        public Action onShareToGameinFriend;
        public bool isShowGameinFriendBtn;
        /// <summary>
        /// A non-empty value is encoded into the QR image. An empty or null value hides the QR
        /// object.
        /// </summary>
        public string toEncodingCode;
        /// <summary>
        /// Defaults to true, so Cancel closes the panel unless the caller turns this off.
        /// </summary>
        public bool isCloseWhenCanceled = true;
    }

    public class ShareSelectView : ModelingViewInTime<ShareSelectViewModel>
    {
        [Serializable]
        private class ShareBtnInfo
        {
            public FlagView btn;
            public SocialPlatform platformType;
        }

        [SerializeField]
        private ShareBtnInfo[] shareBtns;

        public UIAnimationInOutPlaylist anim;
        [AllowNone]
        public GameObject maskGO;

        private Action onCancel;
        private bool isCloseWhenCanceled;

        public FlagView btnShareGameinFriend;

        [AllowNone]
        [SerializeField]
        private GameObject qrCodeGO;
        [AllowNone]
        [SerializeField]
        private RawImage qrCodeImg;
        [SerializeField]
        private QrCodeViewOptions qrCodeViewOption;
        private void Awake()
        {
            // Platform buttons are shown only when third-party sharing is supported or on PC. This
            // is decided once, in Awake.
            this.shareBtns.ForEach(btn =>
            {
                btn.btn.Show(ShareController.IsSupportThirdShare || FeatureConfig.IsPC);
            });
        }
        
        protected override void UpdateModel(ShareSelectViewModel model, ref float timeTaken)
        {
            if (model.close)
            {
                PlayAnim(false);
                return;
            }

            if (maskGO != null)
            {
                maskGO.SetActive(model.isShowMask);
            }

            if (qrCodeGO != null)
            {
                qrCodeGO.SetActive(!string.IsNullOrEmpty(model.toEncodingCode));
                if (!String.IsNullOrEmpty(model.toEncodingCode))
                {
                    GenerateQRCode(model.toEncodingCode);
                }
            }

            PlayAnim();
            // Every button calls the model's onSelect with its own platform. The listener reads
            // onSelect at click time.
            shareBtns
                .ForEach(btn => btn.btn.SetSingleListener(() => model.onSelect(btn.platformType)));
            // The button is hidden first and then shown according to the model flag. The click
            // listener is bound even when the button stays hidden.
            btnShareGameinFriend.Show(false);
            btnShareGameinFriend.Show(model.isShowGameinFriendBtn)
                .SetSingleListener(() => model.onShareToGameinFriend());
            // Stored for Cancel, which runs outside UpdateModel.
            onCancel = model.onClose;
            isCloseWhenCanceled = model.isCloseWhenCanceled;
        }

        private void GenerateQRCode(string textForEncoding)
        {
            if (qrCodeImg == null)
            {
                return;
            }
            try
            {
                // Width, height and the border setting come from the serialized view options. If
                // encoding throws, the image is cleared and the exception is logged.
                qrCodeImg.texture =
                    QRCodeGenerator.Encode(textForEncoding, qrCodeViewOption.isRemoveBorders,
                        qrCodeViewOption.Width, qrCodeViewOption.Height);
            }
            catch (Exception e)
            {
                qrCodeImg.texture = null;
                DebugWrapper.LogException(e);
            }
        }

        private void PlayAnim(bool isShow = true)
        {
            // The animation playlist object is used as the tween id, so every tween this view
            // starts can be found and killed together.
            var id = anim;
            if (DOTween.IsTweening(id))
            {
                // Running tweens first have their onPlay and onComplete invoked, then are killed.
                // Their SetActive side effects are therefore applied at once. For example, an
                // unfinished out tween deactivates the object, and the new in tween's onPlay then
                // reactivates it.
                DOTween.TweensById(id)?.ForEach(t =>
                {
                    t.onPlay?.Invoke();
                    t.onComplete?.Invoke();
                });
            }
            DOTween.Kill(id);

            if (isShow)
            {
                var inTween = anim.PlayIn().tween;
                // If the playlist returns no tween, the object's active state is left unchanged.
                if (inTween == null)
                {
                    return;
                }
                inTween.SetId(id).onPlay = () => gameObject.SetActive(true);
            }
            else
            {
                var outTween = anim.PlayOut().tween;
                if (outTween == null)
                {
                    return;
                }
                outTween.SetId(id).onComplete = () => gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Closes the panel only when the last model allowed it, then runs the stored close
        /// callback.
        /// </summary>
        public void Cancel()
        {
            if (isCloseWhenCanceled)
            {
                PlayAnim(false);
            }

            if (this.onCancel != null)
            {
                this.onCancel();
            }
        }
    }
}
