/*
 * Shows a single queue popup. CreateInstance spawns it, or reuses it and rebinds its cancel
 * listener. ClearInstance hides the view, plays an animation and destroys the popup after
 * m_DelayDestroyTime. A CreateInstance call during that delay stops the pending destroy and shows
 * the view again. UpdateModel drives visibility and the cancel callback from a QueueModel.
 */
using Generic;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.Queue
{
    [Serializable]
    public struct QueueModel
    {
        /// <summary>
        /// Decides whether the sprite's GameObject is active in UpdateModel.
        /// </summary>
        public bool isQueue;
        public Action onCancel;

        public QueueModel(bool isQueue, Action onCancel = null)
        {
            this.isQueue = isQueue;
            this.onCancel = onCancel;
        }
    }

    public class QueueSprite : ModelingViewInTime<QueueModel>
    {
        private const string csResFileName = "QueueSpriteMobile";

        private static QueueSprite g_Instance;

        public Button.ButtonClickedEvent CancelEvents = new Button.ButtonClickedEvent();

        [SerializeField]
        private GameObject m_ViewObj;
        [SerializeField]
        private UIAnimation.UIAnimationPlaylist m_Animation;
        [SerializeField]
        private float m_DelayDestroyTime = 0.51f;

        /// <summary>
        /// Non-null only while a delayed destroy is pending. CreateInstance uses it to detect and
        /// cancel that pending destroy.
        /// </summary>
        private IEnumerator m_DelayDestroyCor;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Clears the static only if it still points at this object, so an older popup being
            // destroyed cannot null out a newer one.
            if (g_Instance == this)
            {
                g_Instance = null;
            }
        }

        public void OnButtonCancelClicked()
        {
            // Queueing is cancelled first, then the registered listeners run.
            GAImportRoom.CancelQueueing();
            CancelEvents.Invoke();
        }

        public static bool InstanceExist { get { return g_Instance != null; } }

        public static void CreateInstance(UnityAction action)
        {
            if (g_Instance == null)
            {
                g_Instance = GameBase.PopupConfig.Instance.InstantiatePopup<QueueSprite>(null);
                if (action != null) g_Instance.CancelEvents.AddListener(action);
            }
            else
            {
                if (g_Instance.m_DelayDestroyCor != null)
                {
                    g_Instance.StopCoroutine(g_Instance.m_DelayDestroyCor);
                    g_Instance.m_DelayDestroyCor = null;
                    g_Instance.m_ViewObj.SetActive(true);
                }

                // Listeners are replaced, not added to, so only the most recent action fires on
                // cancel.
                g_Instance.CancelEvents.RemoveAllListeners();
                if (action != null) g_Instance.CancelEvents.AddListener(action);
            }
        }

        public static void ClearInstance()
        {
            if (g_Instance != null)
            {
                g_Instance.m_ViewObj.SetActive(false);
                g_Instance.m_Animation.Play();
                g_Instance.m_DelayDestroyCor = g_Instance.DelayDestroy();
                g_Instance.StartCoroutine(g_Instance.m_DelayDestroyCor);
            }
        }

        IEnumerator DelayDestroy()
        {
            yield return new WaitForSeconds(m_DelayDestroyTime);

            // Destroys whatever g_Instance is when the delay ends, then unloads unused assets.
            if (g_Instance != null)
            {
                Destroy(g_Instance.gameObject);
                g_Instance.m_DelayDestroyCor = null;
                g_Instance = null;
                Resources.UnloadUnusedAssets();
            }
        }

        /// <summary>
        /// Replaces every cancel listener, including any added by CreateInstance, with one that
        /// calls the model's onCancel, which may be null.
        /// </summary>
        protected override void UpdateModel(QueueModel model, ref float timeTaken)
        {
            gameObject.SetActive(model.isQueue);
            CancelEvents.RemoveAllListeners();
            CancelEvents.AddListener(() =>
            {
                model.onCancel?.Invoke();
            });
        }
    }
}
