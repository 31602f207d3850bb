/*
 * A payment window that shows the product name and price and lists the payable channels through
 * PayChannelSelectView. Both cancel and selection hide the window before invoking the caller's
 * callback.
 */
using System;
using Components.Pay.View;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.Pay.View {
    public class PayChannelView : Components.ModelingViewInTime<PayChannelView.Model>
    {
        [Serializable]
        public class Model
        {
            public string seedName;
            public long seedPrice;
            public BuyAppearance[] supportChannels;
            public Action<PayChannel> onSelect;
            public Action onCancel;
        }

        [SerializeField] 
        private Text seedNameText;
        [SerializeField] 
        private Text seedPriceText;
        [SerializeField] 
        private ButtonView closeBtn;

        [SerializeField]
        private PayChannelSelectView payChannelSelectView;
        
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            ShowWindow();
            seedNameText.text = model.seedName;
            // The price is in cents. 1990 shows as 19.9 and 1000 as 10, because the "0.##" format
            // drops trailing zeros.
            seedPriceText.text = $"￥ {(model.seedPrice / 100.0).ToString("0.##")}元";
            // onCancel is optional. The window closes either way.
            closeBtn.SetSingleListener(() => {
                CloseWindow();
                model.onCancel?.Invoke();
            });

            payChannelSelectView.Show(model.supportChannels, onSelect: v => {
                CloseWindow();
                model.onSelect(v);
            });
        }
        
        private void ShowWindow()
        {
            gameObject.SetActive(true);
        }

        private void CloseWindow()
        {
            gameObject.SetActive(false);
        }
    }
}
