/*
 * Marks seats that declared qishouhu. A non-reset model shows that wind's marker and plays the
 * qishouhu clip once, while a reset model hides the markers and takes no time. Init collects the
 * markers from each player slot by the child path viewPath.
 */
using CSMJ.Messages;
using Components;
using Components.Avatar;
using Components.CountDown;
using Components.PlayerInfo;
using DG.Tweening;
using Mahjong;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace CSMJ.Room
{
	public class QiShouHuUiView : ModelingViewInTime<QiShouHuModel>, IPlayerInfoSubView
	{
		#region 人物信息归一化的初始化

		[Header("人物信息归一化的初始化：")]
		[SerializeField]
		private string viewPath = "QiShouHu";

		#endregion

		[SerializeField] private GameObject[] m_QiShouHuObjs;
		[SerializeField] private AudioClip m_QiShouHuClip;

		protected override void UpdateModel(QiShouHuModel model, ref float timeTaken)
		{
			if (model.reset)
			{
				// Wind values from South to West are used directly as indexes, so the marker array
				// must cover each of them.
				for (var d = WindDirection.South; d <= WindDirection.West; d++)
				{
					m_QiShouHuObjs[(int)d].SetActive(false);
				}
				timeTaken = 0;
				return;
			}
			recvKaiPaiHu(model);
		}

		public void recvKaiPaiHu(CSMJ.Messages.QiShouHuModel msg)
		{
			m_QiShouHuObjs[(int)msg.wind].SetActive(true);
            Components.App.audioPlayer.PlayOneShot(m_QiShouHuClip, Components.Audio.AudioSourceType.Sound);
        }

		#region 人物信息归一化的初始化

		public virtual void Init(Transform trans, int playerCount)
		{
			this.m_QiShouHuObjs = new GameObject[playerCount];
			for (var i = 0; i < playerCount; i++)
			{
				this.m_QiShouHuObjs[i] = trans.GetChild(i).Find(this.viewPath).gameObject;
			}
		}

		#endregion
	}
}
