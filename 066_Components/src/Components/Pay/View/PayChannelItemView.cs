/*
 * A single payment channel button. Show fills in the name and logo, hides the logo image when
 * there is no sprite, activates the button and hands the appearance to the tip icon view. OnClick
 * attaches the handler through SetListener.
 */
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Pay.View {
    public class PayChannelItemView : MonoBehaviour {
        [SerializeField]
        private Image imgLogo;

        [SerializeField]
        private Text txtName;

        [SerializeField]
        private Button btnSelect;

        [SerializeField]
        private TipIconView tipIconView;

        public void Show(string name, Sprite logo, BuyAppearance buyAppearance) {
            txtName.text = name;
            imgLogo.sprite = logo;
            imgLogo.gameObject.SetActive(logo != null);
            gameObject.SetActive(true);
            tipIconView.UpdateModel(buyAppearance);
        }

        public void OnClick(UnityAction onClick) {
            btnSelect.onClick.SetListener(onClick);
        }
    }
}
