/*
 * Shows the red-packet share panel from a Model. When hidden, it deactivates itself and plays its
 * out-animations. When shown, it fills in the sender, activity name, wish text and reward icon
 * from the prop's red-packet reward. It then uses isReceived and isPC to choose which one section
 * is visible, and plays the in-animations last. The confirm and close callbacks are read from the
 * model only when their buttons are clicked.
 */
using System;
using System.Linq;
using Components.QRCode;
using Components.UI;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;

namespace Components.Prop.View
{
    public class RedPacketPropShareView : ModelingViewInTime<RedPacketPropShareView.Model>
    {
        [SerializeField] private FlagView senderNameView;
        [SerializeField] private FlagView actNameView;
        [SerializeField] private FlagView wishingView;

        [SerializeField] private PropAndRewardObject redPacketPropView;

        [SerializeField] private UIAnimation.UIAnimationInOutPlaylist[] uiAnims;

        [SerializeField] private FlagView receiptUserNameView;
        [SerializeField] private ButtonView confirmBtn;

        [SerializeField] private GameObject wechatShareTipPart;

        [SerializeField] private GameObject pcScanPart;
        [SerializeField] private QRCodeView pcScanQRCodeView;
        [SerializeField] private ButtonView cancelPCScanBtn;

        [SerializeField] private GameObject getPart;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // Activation follows isShow first. When hidden, the out-animations run and no other
            // model field is read, so redPacketProp may be null in that case.
            gameObject.SetActive(model.isShow);
            if (!model.isShow)
            {
                foreach (var anim in uiAnims)
                {
                    anim.PlayOut();
                }

                return;
            }

            // Linq First throws InvalidOperationException if the prop has no reward of type
            // redPacket, so a shown model must carry one.
            var rd = model.redPacketProp.rewards.First(x => x.type == PropertyRewardType.redPacket);

            senderNameView.Show(rd.redPacketSender);
            actNameView.Show(rd.redPacketActName);
            wishingView.Show(rd.redPacketWishing);
            redPacketPropView.UpdateReward(rd);

            // Exactly one section is visible. Not received on mobile shows the share tip, not
            // received on PC shows the QR scan part, and received shows the get part. For example,
            // isReceived=false with isPC=true leaves only pcScanPart active.
            wechatShareTipPart.SetActive(!model.isReceived && !model.isPC);
            var showPCScanPart = !model.isReceived && model.isPC;
            SetPCScanPart(showPCScanPart, model);
            getPart.SetActive(model.isReceived);

            if (model.isReceived)
            {
                receiptUserNameView.Show(model.receiptUserName);
                // The lambda captures this model instance and reads onConfirm at click time, so a
                // null callback makes the click do nothing.
                confirmBtn.SetSingleListener(() => { model.onConfirm?.Invoke(); });
            }

            foreach (var anim in uiAnims)
            {
                anim.PlayIn();
            }
        }

        /// <summary>
        /// The scan section is toggled on every update, but its cancel listener and QR content are
        /// refreshed only while it is shown. A hidden section keeps whatever it showed last.
        /// </summary>
        private void SetPCScanPart(bool showPCScanPart, Model model)
        {
            pcScanPart.SetActive(showPCScanPart);

            if (showPCScanPart)
            {
                // Cancelling calls onClosePCScan and does not hide the section itself. Hiding
                // happens when the caller pushes a new model.
                cancelPCScanBtn.SetSingleListener(() => { model.onClosePCScan?.Invoke(); });

                pcScanQRCodeView.Show(model.redPacketUrl);
            }
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            public Property redPacketProp;
            public string redPacketUrl;
            public bool isReceived;
            public string receiptUserName;
            public Action onConfirm;
            public bool isPC;
            public Action onClosePCScan;
        }
    }
}
