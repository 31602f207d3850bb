/*
 * Shows or hides one piao marker per seat from a bool array. Init collects the markers by finding
 * a child named viewPath under each of the first playerCount children of trans.
 */
using Components;
using Components.Avatar;
using Components.CountDown;
using Components.PlayerInfo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace CSMJ.Room
{
	public class PiaoStatusView : ModelingViewInTime<PiaoStatusView.Model>, IPlayerInfoSubView
	{
		public struct Model
		{
			public bool[] isShow;
		}

		#region 人物信息归一化的初始化

		[Header("人物信息归一化的初始化：")]
		[SerializeField] private string viewPath = "Piao";

		#endregion

		[SerializeField] private GameObject[] piaoObjs;

		protected override void UpdateModel(PiaoStatusView.Model model, ref float timeTaken)
		{
			// The loop follows model.isShow, so piaoObjs must hold at least that many entries.
			for (int i = 0; i < model.isShow.Length; i++)
			{
				piaoObjs[i].SetActive(model.isShow[i]);
			}
		}

		#region 人物信息归一化的初始化

		public virtual void Init(Transform trans, int playerCount)
		{
			this.piaoObjs = new GameObject[playerCount];
			for (var i = 0; i < playerCount; i++)
			{
				this.piaoObjs[i] = trans.GetChild(i).Find(this.viewPath).gameObject;
			}
		}

		#endregion
	}
}
