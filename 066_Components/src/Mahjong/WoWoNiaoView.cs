/*
 * Animates the WoWoNiao bird reveal on the 3D tile wall. The tile at the wall head is given the
 * drawn code, flipped, flown to the winner's show root and enlarged. The bird tiles after it then
 * slide together onto a target and are hidden, and the UI bird view plays before onClose is
 * called. All steps run in one DOTween sequence tagged with this view, and its onKill undoes every
 * pose and visibility change. Because each new model kills the tagged tweens first, a new model
 * also cleans up the previous reveal.
 */
using System.Linq;
using Components;
using DG.Tweening;
using GameBase;
using LitJson;
using UnityEngine;

namespace Mahjong
{
	public class WoWoNiaoView : ModelingViewInTime<ZhaNiaoViewModel>
	{
		[Tooltip("翻牌时间")] public float tFanNiao = 0.3f;
		[Tooltip("翻牌偏移")] public Vector3 posFanNiaoOffset = new Vector3(0f, 0.5f, -1f);
		[Tooltip("翻牌偏移")] public Vector3 rotFanNiao = new Vector3(0f, 0f, -70f);
		[Tooltip("翻牌特效")] public GameObject goFanPai;

		[Tooltip("翻后停顿")] public float tWait = 0.3f;
		[Tooltip("飞牌时间")] public float tFly = 0.3f;
		[Tooltip("放大时间")] public float tShowMoPai = 0.3f;
		[Tooltip("放大倍数")] public float scaleShow = 1.1f;
		[Tooltip("飞鸟牌")] public float tMoveNiao = 0.3f;

		[Header("总亮鸟牌时间 = (a * n + b) * 2")]
		[Tooltip("亮鸟牌时间系数a")]
		public float tShowNiaoPaiA = 0.1f;

		[Tooltip("亮鸟牌时间系数b")] public float tShowNiaoPaiB = 0.4f;

		[Tooltip("展示位置"), ArrayLabel(typeof(WindDirection))]
		public Transform[] tfShowRoot = new Transform[4];

		[Tooltip("图片背景")] public Transform tfShowUI;

		[Tooltip("鸟牌终点")] public Transform tfNiaoTarget;

		[Tooltip("停留时间")] public float tHold = 2f;

		[Tooltip("UI层鸟牌视图")] public MultiNiaoPaiView niaoPaiView;

		protected override void UpdateModel(ZhaNiaoViewModel model, ref float timeTaken)
		{
			// Models for other bird rules, or with no data, are ignored and leave running tweens
			// alone.
			if (model.data == null || model.data.ruleType != ZZMJ.Comm.BirdRuleType.WoWoNiao)
				return;
			// Killing first runs the previous sequence's onKill, which restores the tiles before a
			// new reveal or when show is false.
			DOTween.Kill(this);
			if (!model.show)
				return;

			var tileManager = TileManager.Instance;
			var tiles = tileManager.GetTiles();
			var startIndex = tileManager.HeadIndex;
			// With no tile at the head there is nothing to flip, so onClose is called right away
			// and the caller can continue.
			if (startIndex >= tiles.Count)
			{
				Debug.LogWarningFormat("no tile when zhaniao. {0}/{1}", startIndex, TileManager.Instance.GetTiles().Count);
				model.onClose();
				return;
			}

			var moPai = tiles[startIndex];
			moPai.Code = model.data.moTile;
			var tfMoPai = moPai.transform;
			var moPaiOldRot = tfMoPai.localRotation;
			var moPaiOldPos = tfMoPai.position;
			var tfWinner = tfShowRoot[(int)model.data.winner];

			// The bird tiles are the data.tiles.Count tiles right after the head; GetRange throws
			// if fewer remain.
			var niaoPai = tiles.GetRange(startIndex + 1, model.data.tiles.Count);

			var niaoPaiOldPos = niaoPai.ConvertAll(tile => tile.transform.position);

			var niaoPaiOldCenter = Vector3.zero;
			niaoPaiOldPos.ForEach(pos => niaoPaiOldCenter += pos);
			// Moving every bird tile by the same delta keeps their spacing and lands their
			// centroid on tfNiaoTarget; e.g. old x values 0 and 2 give a center of 1, and a target
			// at 5 moves both tiles by 4.
			niaoPaiOldCenter /= niaoPaiOldPos.Count;
			var delta = tfNiaoTarget.position - niaoPaiOldCenter;

			tfShowUI.gameObject.SetActive(true);
			tfShowUI.position = tfWinner.position;
			// Starts at zero scale so it grows together with the drawn tile during the enlarge
			// step.
			tfShowUI.localScale = Vector3.zero;

			goFanPai.transform.position = moPaiOldPos;
			goFanPai.SetActive(true);

			// The time argument is a plus b over the tile count, e.g. 0.1 + 0.4 / 4 = 0.2 with the
			// defaults and four tiles. The returned tween is appended to the sequence and killed
			// in onKill.
			var showNiaoPai = niaoPaiView.ShowNiaoPai(model.data, tShowNiaoPaiA + tShowNiaoPaiB / niaoPai.Count);

			// Steps run in order: flip, pause, fly, enlarge, bird slide, hide, UI display, hold,
			// close. Each Join runs a tween alongside the one appended just before it.
			DOTween.Sequence().SetId(this).
				// 1. flip niao pai model
				// 2. fly to winner position
				Append(tfMoPai.DOMove(moPaiOldPos + posFanNiaoOffset, tFanNiao)).  
				Join(tfMoPai.DORotateQuaternion(Quaternion.Euler(rotFanNiao), tFanNiao)). 
				AppendInterval(tWait).
				Append(tfMoPai.DOMove(tfWinner.position, tFly)).
				Join(tfMoPai.DORotateQuaternion(tfWinner.rotation, tFly)).
				Append(tfMoPai.DOScale(scaleShow, tShowMoPai)).
				Join(tfShowUI.DOScale(1f, tShowMoPai)).
				Append(DOTween.To(t =>
				{
					// t runs from 0 to 1 and moves each tile from its old position by t times
					// delta.
					for (int i = 0; i < niaoPai.Count; ++i)
						niaoPai[i].transform.position = niaoPaiOldPos[i] + t * delta;
				}, 0f, 1f, tMoveNiao)).
				AppendCallback(() =>
				{
					for (int i = 0; i < niaoPai.Count; ++i)
						niaoPai[i].gameObject.SetActive(false);
				}).
				Append(showNiaoPai).
				AppendInterval(tHold).
				AppendCallback(() =>
				{
					model.onClose();
				}).
				onKill = () =>
				{
					// Undoes every change made above. It runs both when a later update kills the
					// sequence early and when the sequence completes under DOTween's default
					// auto-kill.
					goFanPai.SetActive(false);
					tfShowUI.gameObject.SetActive(false);
					tfMoPai.position = moPaiOldPos;
					tfMoPai.localScale = Vector3.one;
					tfMoPai.localRotation = moPaiOldRot;
					for (int i = 0; i < niaoPai.Count; ++i)
					{
						niaoPai[i].transform.position = niaoPaiOldPos[i];
						niaoPai[i].gameObject.SetActive(true);
					}

					showNiaoPai.Kill();
				};
		}
	}
}
