/*
 * Shows the tip badge for one buy appearance. It clears earlier badges, then instantiates the view
 * chosen from TipIconConfig by the appearance's icon key and gives it the tip text.
 */
using Cheers;
using Components.GamePropsStore.Scripts.View;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Pay.View {
    public class TipIconView : MonoBehaviour {
        
        [SerializeField]
        private TipIconConfig tipIconConfig;
        
        [SerializeField]
        private Transform tipIconParent;

        /// <summary>
        /// This is sample data used only by Test to preview a badge from the inspector.
        /// </summary>
        [SerializeField]
        private BuyAppearance buyAppearance = new BuyAppearance {
            IsShow = true,
            PayChannel = Nornerio.CoreData.Pay.PayChannel.PAY_CHANNEL_WSYH,
            TipIcon = "green",
            TipText = "超值"
        };

        public void UpdateModel(BuyAppearance buyAppearance) {
            // Clearing comes before the null check, so passing null removes the badge.
            tipIconParent.DestroyAllChildren();
            
            if (buyAppearance == null) {
                return;
            }
            var view = Instantiate(tipIconConfig.GetTipIcon(buyAppearance.TipIcon), tipIconParent);
            view.UpdateModel(buyAppearance.TipText);
        }

        [ClickMe]
        public void Test() {
            UpdateModel(buyAppearance);
        }
    }
}
