/*
 * Shows one game server's name, multiple and occupancy as UI widgets and reports clicks on it.
 * ResetSeverInfo stores the server record and refreshes the widgets, and DoButtonCliceEvent then
 * passes that record to OnButtonClickEvent listeners.
 */
namespace Common
{
    using GameBase;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class ServerInfoSprite : MonoBehaviour
    {
        public Text ServerName;
        public DigitSprite Bet;
        public Text LeastLimit;
        public Image PersonCount;
        private TGameServerBase m_ServerInfo;
        /// <summary>
        /// Unity does not serialize this event, so listeners are added only in code.
        /// </summary>
        [NonSerialized]
        public TSelectServerEvent OnButtonClickEvent = new TSelectServerEvent();
        private const string csLeatMoeyTitle = "悟性要求：";

        public void DoButtonCliceEvent()
        {
            // Clicks before ResetSeverInfo has stored a record are ignored.
            if ((this.m_ServerInfo != null) && (this.OnButtonClickEvent != null))
            {
                this.OnButtonClickEvent.Invoke(this.m_ServerInfo);
            }
        }

        public void ResetSeverInfo(TGameServerBase info)
        {
            this.m_ServerInfo = info;
            // info must be non-null, since its name is read here.
            TextLog.writeLine(TLogType.ltLog, string.Format("ResetSeverInfo:{0}", info.m_ServerName));
            this.UpdateInfo();
        }

        private void Start()
        {
        }

        private void UpdateInfo()
        {
            this.ServerName.text = this.m_ServerInfo.m_ServerName;
            this.Bet.Value = (long)this.m_ServerInfo.m_Multiple;
            // Unity clamps fillAmount to 0–1.
            this.PersonCount.fillAmount = GameBaseFuncs.GetMapUserCount(this.m_ServerInfo.m_MaxPerson, this.m_ServerInfo.m_CurPerson, 150, 0.4f);
        }

        private void Update()
        {
        }
    }
}
