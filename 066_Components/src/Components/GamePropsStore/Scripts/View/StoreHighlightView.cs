/*
 * Shows or hides a highlight effect object from the single flag in its model.
 * ShortcutPropStoreView drives it both through its own model updates and through SwitchStoreGO.
 */
using Components.ServerEvent;
using GameBase.Http;
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View {
    public class StoreHighlightView : ModelingViewInTime<StoreHighlightView.Model> {
        [SerializeField] GameObject _highlightEffect;
        
        protected override void UpdateModel(StoreHighlightView.Model model, ref float timeTaken)
        {
            _highlightEffect.SetActive(model.isShow);
        }

        public class Model {
            public bool isShow;
        }
    }
}
