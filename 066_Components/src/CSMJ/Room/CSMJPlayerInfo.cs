/*
 * Adds piao and qishouhu flag objects to the mahjong player info panel. Both flags are hidden on
 * Awake and again when the player leaves. Either flag may be left unassigned, and then its update
 * does nothing.
 */
using CSMJ.Messages;
using Components;
using Components.Attributes;
using Components.PlayerInfo;
using Mahjong;
using UnityEngine;

namespace CSMJ.Room
{
	[AllowNone]
	public class CSMJPlayerInfo : MahjongPlayerInfo
	{
		#region 注入
		[SerializeField] private GameObject flagPiao;
		[SerializeField] private GameObject flagQiShouHu;
		#endregion

		protected override void Awake()
        {
			base.Awake();
			this.UpdatePiaoStatus(false);
			this.UpdateQiShouHuStatus(false);
		}

		public void UpdatePiaoStatus(bool isPiaoOn)
        {
			if(this.flagPiao != null)
            {
				this.flagPiao.SetActive(isPiaoOn);
            }
        }

		public void UpdateQiShouHuStatus(bool isQiShouHu)
		{
			if (this.flagQiShouHu != null)
			{
				this.flagQiShouHu.SetActive(isQiShouHu);
			}
		}

		public override void PlayerOut()
        {
			base.PlayerOut();
			this.UpdatePiaoStatus(false);
			this.UpdateQiShouHuStatus(false);
		}
	}
}
