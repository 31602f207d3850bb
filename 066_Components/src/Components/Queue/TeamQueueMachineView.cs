/*
 * Shows one of three state panels for a team queue machine based on a model's status. It fills the
 * queue and success texts and passes button clicks, together with the last shown status, to the
 * callback set by Init.
 */
using System;
using System.Collections;
using Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Queue
{
    public class TeamQueueMachineView : MonoBehaviour
    {
        [SerializeField] private Button btnStart;
        [SerializeField] private Button btnCancel;

        [SerializeField] private JumpingSprites jumpingSprites;
        /// <summary>
        /// Format arguments are {0} for the queue count and {1} for the online count. The default
        /// text uses only {1}.
        /// </summary>
        [SerializeField] private string sInfo = "在线:{1}";
        [SerializeField] private Text txtInfo;

        /// <summary>
        /// {0} receives the player names, each highlighted with cHighlight and joined by "、".
        /// </summary>
        [SerializeField] private string sSucc = "排队成功，请稍候\n您的牌友{0}正在赶来";
        [SerializeField] private Text txtSucc;

        [SerializeField] private GameObject rootInit;
        [SerializeField] private GameObject rootQueuing;
        [SerializeField] private GameObject rootQueueOK;
        [SerializeField] private int queueOKTimerSeconds;

        [SerializeField] private Color cHighlight;

        private Action<Status> OnClick;
        private Status status;

        private void Start()
        {
            // Both buttons report the last shown status, and the callback decides what to do. Init
            // must run before a click, or OnClick is null and throws.
            btnStart.onClick.AddListener(() => { OnClick(status); });
            btnCancel.onClick.AddListener(() => { OnClick(status); });
        }

        public void Init(Action<Status> onClick)
        {
            OnClick = onClick;
        }

        /// <summary>
        /// Hides all three panels and then shows the one that matches the status. Hide leaves them
        /// all hidden. The return value is always 0.
        /// </summary>
        public float RefreshModel(Model m)
        {
            rootInit.SetActive(false);
            rootQueuing.SetActive(false);
            rootQueueOK.SetActive(false);
            switch (m.status)
            {
                case Status.NotInQueue:
                    rootInit.SetActive(true);
                    break;
                case Status.Queuing:
                    rootQueuing.SetActive(true);
                    jumpingSprites.Jumping = true;
                    jumpingSprites.ActiveNum = m.queueNum;
                    txtInfo.text = string.Format(sInfo, m.queueNum, m.onlineNum);
                    break;
                case Status.QueueSuccess:
                    rootQueueOK.SetActive(true);
                    // A null player array leaves the name list empty.
                    var colorStr = m.players == null ? "" :
                        string.Join("、", Array.ConvertAll(m.players, sin => sin.WrapColor(cHighlight)));
                    txtSucc.text = string.Format(sSucc, colorStr);
                    break;
                case Status.Hide:
                    break;
            }

            // Stored after the panels are updated, so later clicks report this status.
            status = m.status;
            return 0;
        }
    }
}
