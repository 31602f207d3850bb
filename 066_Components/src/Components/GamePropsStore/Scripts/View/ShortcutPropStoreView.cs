/*
 * Drives the shortcut store button. It binds the button's click to the model's callback and shows
 * the store views and loading view only for a store entry. It also passes a highlight state down
 * to StoreHighlightView. The highlight can be toggled directly as well, and a ClickMe-marked
 * method sends a highlight event for the current user.
 */
using System;
using Cheers;
using Components.ServerEvent;
using GameBase.Http;
using Components.UI;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Components.GamePropsStore.Scripts.View {
    public class ShortcutPropStoreView : ModelingViewInTime<ShortcutPropStoreView.Model> {
        [SerializeField] GameObject[] showViews;
        [SerializeField] FlagView btnMain;
        public LoadingView loadingView;

        [SerializeField] StoreHighlightView storeHighlightView;

        protected override void UpdateModel(ShortcutPropStoreView.Model model, ref float timeTaken) {
            // The lambda calls the onClick of the model passed to this update.
            btnMain.SetSingleListener(() => {
                model.onClick();
            });
            
            showViews.ForEach(v => v.SetActive(model.isStoreEntry));
            
            loadingView.gameObject.SetActive(model.isStoreEntry);
            
            // The highlight shows only when the model is both highlighted and a store entry, so it
            // never appears while the store views are hidden.
            storeHighlightView.UpdateView(new StoreHighlightView.Model() {
                isShow = model.isHighlighted && model.isStoreEntry
            });
        }

        /// <summary>
        /// Sets the highlight directly, skipping the isStoreEntry check done in UpdateModel. The
        /// next model update overrides it.
        /// </summary>
        public void SwitchStoreGO(bool isVisible)
        {
            storeHighlightView.UpdateView(new StoreHighlightView.Model()
            {
                isShow = isVisible
            });
        }
        
        [ClickMe("发送高亮消息给当前用户")]
        void SendHighlightEvent()
        {
            // Returns early when no current username is set.
            if (String.IsNullOrEmpty(App.database.CurrentUsername))
            {
                return;
            }
            // Sends a highlight event addressed to the current username.
            var t = ClientSendEventComm.SendHighlightEvent(App.database.CurrentUsername);
            t.ForceRun();
        }

        public class Model {
            public bool isStoreEntry;
            public Action onClick;
            public bool isHighlighted;
        }
    }
}
