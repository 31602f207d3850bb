/*
 * Subscribes the ModelingView components under this object to the app-wide view-model PubSub,
 * either in Awake or when Register is called, and unsubscribes the same set on destroy if
 * autoUnregister is set.
 */
using System.Collections.Generic;
using Nornerio.Bamboo.PubSub;
using UnityEngine;

namespace Components
{
    public class ModelingViewRegHelper : MonoBehaviour
    {
        [SerializeField]
        bool autoRegister;
        [SerializeField]
        bool autoUnregister;

        public bool IsAutoRegister => autoRegister;
        
        void Awake()
        {
            if (autoRegister)
            {
                Register();
            }
        }

        void OnDestroy()
        {
            if (autoUnregister)
            {
                Unregister();
            }
        }

        /// <summary>
        /// Snapshot taken by Register; views added afterwards are not part of it.
        /// </summary>
        IEnumerable<ModelingView> m_regViews;

        public void Register()
        {
            // true includes inactive children, so hidden views are subscribed too.
            m_regViews = GetComponentsInChildren<ModelingView>(true);

            foreach (var regView in m_regViews)
            {
                if (regView.AutoRegister)
                {
                    App.viewModelPubsub.Subscribe(regView);
                }
            }
        }
        
        public void Unregister()
        {
            // Nothing to undo if Register never ran.
            if (m_regViews is null)
                return;

            foreach (var regView in m_regViews)
            {
                // 有取消订阅的机会，并且不允许非自动注册的组件参与取消
                if (regView.AutoRegister)
                {
                    App.viewModelPubsub.UnSubscribe(regView);
                }
            }
        }
    }
}
