/*
 * Popup showing a suggested server move with an OK button and, for unforced offers, a countdown.
 * Both report through one callback: OK gives true, the countdown running out gives false.
 */
using Components;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Common.GameModel.ServerLimit
{
    public class ServerLimitPopup : MonoBehaviour
    {
        [SerializeField]
        private Text textContent;
        [SerializeField]
        private Text textTimeout;
        [SerializeField]
        private Button btnOk;
        [SerializeField]
        private string timeoutFormat = "{0:F0}秒后继续在当前倍场排队游戏";
        [SerializeField]
        private string contentFormat = "您已经在{0}玩了{2}局，牌技已经炉火纯青！是否去【{1}】挑战自我？";

        private System.Action<bool> m_callback;

        void Awake()
        {
            btnOk.onClick.AddListener(() =>
            {
                m_callback?.Invoke(true);
            });
        }

        public void Show(bool force, int round, string curServer, string toServer, float timeout)
        {
            // The format takes the current server as {0}, the target as {1} and the round count as
            // {2}.
            textContent.text = string.Format(contentFormat, curServer, toServer, round);
            // Forced offers hide the countdown text and start no countdown, so only OK closes
            // them.
            textTimeout.gameObject.SetActive(!force);
            if (!force)
            {
                ShowTimeout(timeout);
            }

        }

        void ShowTimeout(float timeout)
        {
            CountDownHelper.StartCountDown(this, timeout, 1.0f, (last) =>
            {
                textTimeout.text = string.Format(timeoutFormat, last);
                // The tick value is shown with no decimals; once it falls below zero the popup
                // reports a decline.
                if (last < 0.0f && m_callback != null)
                {
                    m_callback(false);
                }
            });
        }
        
        public void setCallback(Action<bool> callback)
        {
            m_callback = callback;
        }
    }
}
