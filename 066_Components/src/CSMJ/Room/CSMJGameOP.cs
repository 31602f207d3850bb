/*
 * Adds piao and bu-piao buttons to the shared operation panel. The piao button's transform is
 * exposed, and both buttons are shown or hidden through the inherited ToggleComp.
 */
using Common.GameModel;
using CSMJ.Messages;
using Components;
using Mahjong;
using UnityEngine;
using UnityEngine.UI;

namespace CSMJ.Room
{
	public class CSMJGameOP : GameOP
	{
		#region Property Methods

		[SerializeField]
		private Transform _btnPiao;
		[SerializeField]
		private UnityEngine.UI.Button _btnBuPiao;

		public Transform PiaoButton
        {
            get
            {
				return _btnPiao;
            }
        }

        public void TogglePiao(bool isOn) { ToggleComp(_btnPiao, isOn); }

		public void ToggleBuPiao(bool isOn) { ToggleComp(_btnBuPiao, isOn); }
		#endregion
	}
}
