using System.Linq;
using Components.GamePropsStore.Scripts.View;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Pay.View {
    [CreateAssetMenu(fileName = "TipIconConfig", menuName = "TipIconConfig", order = 0)]
    public class TipIconConfig: ScriptableObject {
        [SerializeField]
        private SingleTipIcon defaultTipIcon;

        [SerializeField]
        private SingleTipIcon[] tipIcons;

        /// <summary>
        /// Returns the first entry whose key equals tipIcon. An unknown or null key falls back to
        /// the default view.
        /// </summary>
        public BuyAppearanceView GetTipIcon(string tipIcon) {
            var find = tipIcons.FirstOrDefault(t => t.tipIcon == tipIcon);
            if (find == null) {
                return defaultTipIcon.view;
            }
            return find.view;
        }
        
        [System.Serializable]
        public class SingleTipIcon {
            public string tipIcon;
            public BuyAppearanceView view;
        }
    }
}
