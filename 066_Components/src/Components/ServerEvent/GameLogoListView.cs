/*
 * Places game logo items on a carousel arc and moves a chosen index to the front. Each item's slot
 * is a fractional offset from the front. GetTransformConfig turns a slot into a position and
 * scale. MoveTopTo snaps or tweens every item to its slot, then orders siblings by depth.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Components.UI;

using UnityEngine;
using UniRx;
using DG.Tweening;
using Components.AnimationTool;
using Components.GameEntrance;

namespace Components.ServerEvent
{
	public class GameLogoListView : MonoBehaviour
	{
		public Config config;
		public FlagView moreGameEntryPrefab;


		public void MoveTopTo(List<Item> items, float topIndex, float moveTime)
		{
			var zList = new List<(float, Transform)>();
			for (int i = 0; i < items.Count; i++)
			{
				var item = items[i];
				var tr = item.Transform;
				if (tr == null) continue;
				float posIdx = i - topIndex;
				TransformConfig tfc = GetTransformConfig(posIdx);
				zList.Add((tfc.Position.z, tr));
				// Stops any earlier tween tagged with this transform, so two moves never fight
				// over one item.
				DOTween.Kill(tr);
				if (moveTime <= 0)
				{
					tfc.SetTransformAsLocalConfig(tr);
					item.PosIdx = posIdx;
				}
				else if (item.PosIdx == null)
				{
					item.PosIdx = posIdx;
					new TransformAnimationConfig()
					.DoLocalTransform(tr, tfc, moveTime)
					.SetId(tr);
				}
				else
				{
					var fromPosIdx = item.PosIdx.Value;
					var distance = Mathf.Abs(fromPosIdx - posIdx);
					// Duration grows with slots travelled but is capped at two: moving 0.5 slots
					// takes 0.5 × moveTime, and moving 4 slots takes 2 × moveTime.
					float moveTimeItem = (distance >= 2 ? 2 : distance) * moveTime;

					// Tweens the slot index rather than the position, so the item follows the arc
					// and PosIdx stays current.
					DOTween.To((t) =>
					{
						GetTransformConfig(t).SetTransformAsLocalConfig(tr);
						item.PosIdx = t;
					}, fromPosIdx, posIdx, moveTimeItem).SetEase(config.MoveEase).SetId(tr);
				}
			}
			int cnt = 0;
			// The largest z is farthest back, gets sibling index 0 and draws first; the front item
			// draws last.
			foreach ((_, var tr) in zList.OrderByDescending(zt => zt.Item1))
			{
				tr.SetSiblingIndex(cnt);
				cnt++;
			}
		}

		TransformConfig GetTransformConfig(float posIdx)
		{
			Vector3 position;
			Vector2 pRange;
			float scale;
			if (posIdx > 3 || posIdx < -3)
			{
				position = new Vector3(posIdx > 0 ? 1 : -1, 0, (Mathf.Abs(posIdx) - 3) * 0.1f);
			}
			else
			{
				float angle = config.Angle * posIdx;
				angle *= Mathf.Deg2Rad;
				position = new Vector3(Mathf.Sin(angle), 0, -Mathf.Cos(angle));
			}
			pRange = config.Scale1To0Range;
			// Scale falls linearly from 1 at Scale1To0Range.x to 0 at .y, clamped at 0, using z
			// before Radius is applied. With the defaults, slot 0 (z -1) gets scale 1 and slot 4
			// (z 0.1) gets 0.45.
			scale = Mathf.Max(0, (position.z - pRange.y) / (pRange.x - pRange.y));
			position = position.Mul(config.Radius);
			return new TransformConfig(position, scale * Vector3.one, Vector3.zero);
		}

		[System.Serializable]
		public class Config
		{
			public UIDragCapture UiDragCapture;
			public GameLogoItemView ItemPrefab;
			public Material matMulti;
			public Material matSingle;
			public Transform ItemRoot;
			public float tMoveOneGame;
			public float Angle = 22;
			public Vector2 Scale1To0Range = new Vector2(-1, 1);
			public Vector3 Radius = new Vector3(100, 0, 100);
			public float PropScale = 800;
			public Ease MoveEase = Ease.OutCirc;
			public float DragScale;
			public float tQuickDragToNextPage;
			public int gameCntToNextPage;
		}

		public class Item
		{
			public GameTypeData GameData;
			public bool IsMoreGame, IsPlaceHolder;
			public GameLogoItemView GameLogo;
			public FlagView MoreGame;
			public float? PosIdx;
			public Transform Transform
			{
				get
				{
					if (!GameLogo)
					{
						if (!MoreGame)
						{
							return null;
						}
						return MoreGame.transform;
					}
					return GameLogo.transform;
				}
			}
			public void Destroy()
			{
				if (GameLogo)
				{
					GameObject.Destroy(GameLogo.gameObject);
				}

				if (MoreGame)
				{
					GameObject.Destroy(MoreGame.gameObject);
				}
			}
		}
	}
}
