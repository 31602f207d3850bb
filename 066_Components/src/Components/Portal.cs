/*
 * Shows a portal object that reflects queueing status. UpdateStatus stores the status, refreshes
 * the view only when the status changes, and always rewrites the status text. While the status is
 * Running, UpdateView disables the current EventSystem. OnPortalRunFinish, called when the portal
 * animation completes, enables it again and fires the bound finish callback once. Start hides the
 * object, and after that the menu's availability listener decides whether it is shown. The finish
 * callback is static, so every Portal shares it.
 */
using System;
using System.Timers;
using Components.Queue;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Components
{
    public class Portal : MonoBehaviour
    {
        public enum PStatus
        {
            Close = 0,
            Idle = 1,
            Waiting = 2,
            Success = 3,
            Running = 4,
        }

        /// <summary>
        /// Starts as Close (0) until a status is set.
        /// </summary>
        PStatus m_status;

        [SerializeField] Text m_statusText;
        [SerializeField] GameObject m_succEffectRoot;
        [SerializeField] Animator m_portalAnimCtrl;
        [SerializeField] private QuickQueueMenu m_quickQueueMenu;
        public UnityEvent OnPortalClickEvent = new UnityEvent();

        EventSystem _uiEvent;
        private static Action OnPortalRunEnd;

        public void UpdateView()
        {
            m_succEffectRoot.SetActive(m_status == PStatus.Success);
            m_portalAnimCtrl.SetTrigger("Idle");
            if ( m_status == PStatus.Running )
            {
                m_portalAnimCtrl.SetTrigger("Run");
                _uiEvent = EventSystem.current;
                _uiEvent.enabled = false;
            }
        }

        public void UpdateStatus(PStatus status, string dest, QueueMachineView sender)
        {
            // Updates from any queue machine other than the menu's active one are ignored. When no
            // machine is active, any sender is accepted, including null.
            if( QuickQueueMenu.ActiveQueueMachine != null && sender != QuickQueueMenu.ActiveQueueMachine )
            {
                return;
            }

            if ( m_status != status )
            {
                m_status = status;
                UpdateView();
            }

            // Indexed by the enum's integer value, so the entries must stay in PStatus order. Only
            // Waiting (2) and Success (3) contain a {0} slot for dest.
            var description = new string[]
            {
                "", "", "您正在{0}排队", "排队成功，稍后去往{0}", ""
            };

            // For example, Waiting with dest "X" puts X into the waiting text. Close, Idle and
            // Running set the text to empty.
            m_statusText.text = string.Format(description[(int) status], dest);
        }

        void Start()
        {
            if ( m_quickQueueMenu == null )
            {
                this.gameObject.SetActive(false);
                DebugWrapper.LogError("Menu is not set for portal");
            }
            else
            {
                m_quickQueueMenu.BindAvailabilityListener(OnMenuAvailabilityChanged);
            }

            UpdateView();

            // m_status already starts as Close, so this call does not run UpdateView again; it
            // only empties the text.
            UpdateStatus(PStatus.Close, "", null);
            
            // Hides the portal even when the listener bound successfully. It becomes visible only
            // through OnMenuAvailabilityChanged.
            this.gameObject.SetActive(false);
        }

        private void OnMenuAvailabilityChanged(bool isAvailable)
        {
            // Availability changes outside play mode leave the active state untouched.
            if (!Application.isPlaying)
            {
                return;
            }
            
            this.gameObject.SetActive(isAvailable);
        }

        public void OnClick()
        {
            // Clicks during Success or Running are ignored, so the click event does not fire again
            // mid-transition.
            if( m_status == PStatus.Success || m_status == PStatus.Running )
                return;

            OnPortalClickEvent.Invoke();
        }

        //Portal动画播放完成.
        public void OnPortalRunFinish()
        {
            // Sends a null sender. While a queue machine is active, UpdateStatus therefore returns
            // early and the status is not reset here.
            UpdateStatus(PStatus.Idle, "", null);
            _uiEvent.enabled = true;
            OnPortalRunEnd?.Invoke();
            // Cleared after invoking, so each bound callback runs at most once.
            OnPortalRunEnd = null;
        }

        public void BindPortalCallback(Action portalFinishCallback)
        {
            OnPortalRunEnd = portalFinishCallback;
        }
        
        public void UnbindPortalCallback(Action portalFinishCallback)
        {
            // Clears the callback only if the same delegate is still bound, so a callback bound
            // later by another caller is kept.
            if (OnPortalRunEnd == portalFinishCallback)
            {
                OnPortalRunEnd = null;
            }
        }
    }
}
