/*
 * Lays out each seat's discarded tiles in rows along its own side of a rectangular table area, and
 * moves them into place either instantly or with DOTween. AddTile files a tile under its wind and
 * marks that wind dirty. Arrange or ArrangeCo then computes every tile's local pose with
 * CalculateTileTransforms and applies it, which clears the flag. MoveToCo separately poses tiles
 * side by side near a wind's edge. Row limits come from SetBounds and the tile size times
 * tileScale, so SetBounds or SetLayout must run before arranging, or no row fits. A shared
 * DiscardMarker is hidden on each change and re-shown over the most recent discard once arranging
 * settles.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using DG.Tweening;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

namespace Mahjong
{
	public class DiscardArea : MonoBehaviour
	{
		/// <summary>
		/// Area size in world units; ActualWidth and ActualHeight divide these by the lossy scale
		/// so the layout maths works in this transform's local space.
		/// </summary>
		public float width;		// X
		public float height;	// Z

		/// <summary>
		/// Fractions of width (x) and height (y) by which CalculateWindHoldPos pushes held tiles
		/// from the centre toward a wind's side.
		/// </summary>
		public Vector2 showPosRatio = new Vector2(0.6f, 0.6f);
		/// <summary>
		/// Pose that MoveToCo gives held tiles: showAngle is applied as a world rotation, showScale
		/// is overwritten by SetLayout, and showDuration is the pause after they arrive.
		/// </summary>
		public Vector3 showAngle = new Vector3(-50.0f, -180.0f, 0.0f);
		public Vector3 showScale = Vector3.one * 2;
		public float showDuration = 0.5f;

		[Header("长方形牌海区域设置")]
		public bool UseRectangleDiscardArea = true;
		/// <summary>
		/// One list per wind, indexed by the WindDirection value cast to int, so the four winds
		/// must map to 0 through 3; list order is discard order and decides placement order.
		/// </summary>
		private List<Tile>[] _discards = new List<Tile>[]
		{
			new List<Tile>(),
			new List<Tile>(),
			new List<Tile>(),
			new List<Tile>(),
		};
		/// <summary>
		/// Per-wind flag, set by AddTile when a tile joins that list and cleared when
		/// ArrangeTilesCo applies the layout; IsArrangeNeeded reports it.
		/// </summary>
		private bool[] _dirtyFlags = new bool[4];
		[SerializeField] private float tileScale = 1;
		/// <summary>
		/// Tiles dropped from each following row in the Staggered rectangle layout.
		/// </summary>
		[SerializeField] private int stagOffset = 3;
		[SerializeField] private DiscardMarker _marker;

		public enum ArrangeStyle
		{
			Staggered, // 交错式，使牌可以对齐
			Plain,     // 平铺
		}
		public ArrangeStyle arrangeStyle;

		/// <summary>
		/// Row limits set by SetBounds: the rows that fit in half the area depth for South/North
		/// and half the width for East/West, so opposite sides keep to their own half.
		/// </summary>
		private int _snRowCount;
		private int _ewRowCount;
		private float ActualWidth => width / transform.lossyScale.x;
		private float ActualHeight => height / transform.lossyScale.z;
		/// <summary>
		/// Sequence of the last arrange; a new animated arrange waits for it before starting its
		/// own.
		/// </summary>
		private Sequence _moveTween;
		
		private bool _updateMarkerTrigger;
		
		/// <summary>
		/// Applies a new scale and recomputes row limits for the current width and height. It then
		/// snaps each non-empty wind's tiles to the new layout at once, without animation; dirty
		/// flags and the marker are left as they were.
		/// </summary>
		public void SetLayout(DiscardAreaLayout layout)
		{
			tileScale = layout.scale;
			SetBounds(width, height);
			showScale = layout.dropingScale * Vector3.one;
			foreach (var direction in new[] {WindDirection.South, WindDirection.East, WindDirection.North, WindDirection.West})
			{
				if (GetTileList(direction).Count <= 0)
				{
					continue;
				}
				var transforms = CalculateTileTransforms(direction);
				foreach (var t in transforms)
				{
					var tileTransform = t.tile.transform;
					tileTransform.localPosition = t.position;
					tileTransform.localRotation = t.rotation;
					tileTransform.localScale = t.scale;
				}
			}
		}
		
		/// <summary>
		/// 添加的牌将成为最新牌
		/// </summary>
		/// <param name="tile"></param>
		/// <returns></returns>
		public List<Tile> AddTile(Tile tile)
		{
			// The marker is hidden while the discards change; ArrangeTilesCo shows it again.
			_marker.Hide();
			TileManager.Instance.AddDiscardedTile(tile);
			tile.transform.SetParent(transform, true);
			var tileList = GetTileList(tile.atWind);
			// A tile sits in at most one list. If it is already in the list for its atWind,
			// nothing changes and the flag is not set; otherwise it is taken out of any other
			// wind's list before being appended.
			for (int i = 0; i < _discards.Length; ++i)
			{
				var list = _discards[i];
				if (list.Contains(tile))
				{
					if (list == tileList)
					{
						return tileList;
					}
					else
					{
						list.Remove(tile);
					}
				}
			}
			tileList.Add(tile);
			_dirtyFlags[(int)tile.atWind] = true;

			return tileList;
		}

		/// <summary>
		/// Only the list for the tile's current atWind is searched, so a tile filed under another
		/// wind is not removed and false is returned.
		/// </summary>
		public bool RemoveTile(Tile tile)
		{
			var tileList = GetTileList(tile.atWind);
			if (_marker.IsMarkedTile(tile))
			{
				_marker.Hide();
			}
			return tileList.Remove(tile);
		}

		/// <summary>
		/// 以坐标轴形式传入宽w高h
		/// </summary>
		/// <param name="bounds"></param>
		public void SetBounds(Vector2 bounds)
		{
			SetBounds(bounds.x, bounds.y);
		}
		
		/// <summary>
		/// 传入以坐标轴形式的宽度和高度，后续计算会除以当前节点的变换缩放
		/// </summary>
		public void SetBounds(float width, float height)
		{
			this.width = width; 
			this.height = height;
			
			// Row count = floor(half the local extent / tile depth). For example, ActualHeight 12
			// with tile depth 1.5 gives floor(6 / 1.5) = 4 rows for South and North.
			var size = TileManager.Instance.TileSize * tileScale;
			_snRowCount = Mathf.FloorToInt(ActualHeight * 0.5f / size.y);
			_ewRowCount = Mathf.FloorToInt(ActualWidth * 0.5f / size.y);
		}

		private bool IsHorizontal(WindDirection wind)
		{
			return wind == WindDirection.South || wind == WindDirection.North;
		}

		/// <summary>
		/// Capacity of row rowIndex for a wind, in tiles; it can be zero or negative once the rows
		/// shrink past the area.
		/// </summary>
		private int CalculateRowMaxTileCount(WindDirection wind, int rowIndex)
		{
			var size = TileManager.Instance.TileSize * tileScale;
			if (!UseRectangleDiscardArea)
			{
				// Trapezoid layout: a South/North row loses one tile depth at each end per row
				// inward, and East/West rows lose one more depth per side so they fit between the
				// other sides' rows.
				if (IsHorizontal(wind))
				{
					return Mathf.FloorToInt((ActualWidth - rowIndex * 2 * size.y) / size.x);
				}
				else
				{
					return Mathf.FloorToInt((ActualHeight - (rowIndex + 1) * 2 * size.y) / size.x);
				}
			}
			else
			{
				// Rectangle layout: every row is sized from the shorter side, so all four winds
				// get the same count. For example, a shorter side of 10 with tile width 1 gives
				// 10.
				var maxCount = Mathf.FloorToInt(Mathf.Min(ActualWidth, ActualHeight) / size.x);
				var rowMaxTileCount = 0;
				switch (arrangeStyle)
				{
					case ArrangeStyle.Staggered:
						// With stagOffset 3 the example becomes 10, 7, 4 and 1 for rows 0 to 3.
						rowMaxTileCount = maxCount - rowIndex * stagOffset;
						break;
					case ArrangeStyle.Plain:
						rowMaxTileCount = maxCount;
						break;
					default:
						break;
				}
				return rowMaxTileCount;
			}
		}

		private List<Tile> GetTileList(WindDirection wind)
		{
			return _discards[(int)wind];
		}

		/// <summary>
		/// Advances to the next row and recomputes its capacity, its total width and the pose of
		/// its first tile in a wind-neutral frame: x runs along the row, y is height and z is
		/// distance inward from the wind's edge.
		/// </summary>
		private void ToNextRow(ref int rowIndex, ref int rowMaxTileCount, ref float rowWidth, ref Vector3 startPos,
			WindDirection wind)
		{
			++rowIndex;
			rowMaxTileCount = CalculateRowMaxTileCount(wind, rowIndex);
			var size = TileManager.Instance.TileSize * tileScale;
			rowWidth = rowMaxTileCount * size.x;
			// x = (tileWidth - rowWidth) / 2 centres the row; for example, 4 tiles of width 1 run
			// from -1.5 to 1.5. y lifts by half of TileSize.z, and z puts row r at (r + 0.5) tile
			// depths from the edge.
			startPos = new Vector3((size.x - rowWidth) * 0.5f, size.z * 0.5f, (rowIndex + 0.5f) * size.y);
		}

		/// <summary>
		/// Computes the target local pose of each tile of one wind in list order, filling rows
		/// outward from its edge. Tiles beyond the row limit are left out of the result and an
		/// error is logged.
		/// </summary>
		private List<TileTransform> CalculateTileTransforms(WindDirection wind)
		{
			var result = new List<TileTransform>();
			var tileSize = TileManager.Instance.TileSize * tileScale;
			var tiles = GetTileList(wind);
			var tileCount = tiles.Count;

			int rowIndex = -1;
			int rowMaxTileCount = 0;
			float rowWidth = 0.0f;
			Vector3 rowStart = Vector3.zero;
			// Starting at -1 lets this first ToNextRow call set up row 0.
			ToNextRow(ref rowIndex, ref rowMaxTileCount, ref rowWidth, ref rowStart, wind);

			bool isHor = IsHorizontal(wind);

			int def = 0;
			int defRow = 0;
			while (def < tileCount)
			{
				// Row full: wrap to the next row.
				if (defRow >= rowMaxTileCount)
				{
					defRow = 0;
					ToNextRow(ref rowIndex, ref rowMaxTileCount, ref rowWidth, ref rowStart, wind);
				}

				// 行数不够，退出循环（不应该出现这个问题）
				if (rowIndex >= (isHor ? _snRowCount : _ewRowCount))
				{
					DebugWrapper.LogErrorFormat("[{0}] Not all tiles are placed. Placed count: {1}", wind, def);
					break;
				}

				var tileTransform = new TileTransform()
				{
					tile = tiles[def],
					scale = Vector3.one * tileScale,
				};

				var localPos = Vector3.zero;
				var localRotation = Quaternion.identity;
				// Maps the neutral row pose into this area's local space. South starts at the -Z
				// edge and North at +Z with x mirrored; East starts at +X and West at -X, with the
				// row running along Z. Each wind gets a rotation facing its own side.
				switch (wind)
				{
					case WindDirection.South:
						localPos = new Vector3(rowStart.x, rowStart.y, ActualHeight * -0.5f + rowStart.z);
						localRotation = Quaternion.Euler(-90, -180, 0);
						break;
					case WindDirection.North:
						localPos = new Vector3(-rowStart.x, rowStart.y, ActualHeight * 0.5f - rowStart.z);
						localRotation = Quaternion.Euler(-90, 0, 0);
						break;
					case WindDirection.East:
						localPos = new Vector3(ActualWidth * 0.5f - rowStart.z, rowStart.y, rowStart.x);
						localRotation = Quaternion.Euler(-90, -270, 0);
						break;
					case WindDirection.West:
						localPos = new Vector3(ActualWidth * -0.5f + rowStart.z, rowStart.y, -rowStart.x);
						localRotation = Quaternion.Euler(-90, -90, 0);
						break;
				}

				tileTransform.position = localPos;
				tileTransform.rotation = localRotation;

				// The next tile in the row sits one tile width further along.
				rowStart.x += tileSize.x;
				result.Add(tileTransform);
				++def;
				++defRow;
			}

			return result;
		}

		/// <summary>
		/// Applies precomputed poses to one wind's tiles, marks them Laid and then re-arms the
		/// marker. When animating, all moves, rotations and scales are joined into one sequence so
		/// they run together over animDuration.
		/// </summary>
		private IEnumerator ArrangeTilesCo(List<TileTransform> calculatedTransforms, WindDirection wind, bool isAnim, float animDuration)
		{
			// Animation is used only in play mode; otherwise poses are set directly.
			var doAnim = isAnim && Application.isPlaying;
			// Waiting for the previous sequence keeps two arranges from tweening the same tiles at
			// once.
			if (doAnim && _moveTween != null && _moveTween.IsPlaying())
			{
				yield return _moveTween.WaitForCompletion();
			}

			// The marker is requested for the most recent discard overall, whichever wind it
			// belongs to; Show returns a request id that UpdateState checks later.
			var lastDiscardedTile = TileManager.Instance.GetRecentDiscardedTile(0);
			
			_marker.Hide();
			var showid = _marker.Show(lastDiscardedTile);

			_moveTween = DOTween.Sequence();

			var tiles = GetTileList(wind);

			for (int def = 0; def < calculatedTransforms.Count; ++def)
			{
				var tileTransform = calculatedTransforms[def];
				var tile = tileTransform.tile;
				var transform = tile.transform;
				tile.Status = TileStatus.Laid;

				if (doAnim)
				{
					var toPos = tileTransform.position;
					var toRotation = tileTransform.rotation;
					var toScale = tileTransform.scale;
					_moveTween.Join(transform.DOLocalMove(toPos, animDuration));
					_moveTween.Join(transform.DOLocalRotateQuaternion(toRotation, animDuration));
					_moveTween.Join(transform.DOScale(toScale, animDuration));
				}
				else
				{
					transform.localPosition = tileTransform.position;
					transform.localRotation = tileTransform.rotation;
					transform.localScale = tileTransform.scale;
				}
			}

			if (doAnim)
			{
				// The marker is placed only after the tiles reach their final poses, because
				// DoShow copies the tile's current position.
				_moveTween.OnComplete(() =>
				{
					StartCoroutine(UpdateMarkerForLastDiscardedTileCo(lastDiscardedTile, tiles, showid));
				});
			}
			else
			{
				StartCoroutine(UpdateMarkerForLastDiscardedTileCo(lastDiscardedTile, tiles, showid));
			}
			// The flag clears here, after any wait for an earlier sequence, so IsArrangeNeeded
			// stays true until then.
			_dirtyFlags[(int) wind] = false;
		}

		/// <summary>
		/// Waits one frame, then shows the marker only if the recorded last discard is still the
		/// last tile in this wind's list, so the marker is not placed over a tile of another wind.
		/// </summary>
		private IEnumerator UpdateMarkerForLastDiscardedTileCo(Tile lastDiscardedTile, List<Tile> windDiscardedTiles, float showid)
		{
			yield return null;
			var lastTileInDiscard = windDiscardedTiles.LastOrDefault();
			if (lastDiscardedTile == lastTileInDiscard)
			{
				_marker.UpdateState(showid);
			}
		}

		/// <summary>
		/// Fire-and-forget form: poses are computed now and applied by a coroutine on this
		/// component.
		/// </summary>
		public void Arrange(WindDirection wind, bool isAnim, float duration = 0.3f)
		{
			StartCoroutine(ArrangeTilesCo(CalculateTileTransforms(wind), wind, isAnim, duration));
		}

		/// <summary>
		/// Same work as Arrange, but the caller can yield on it; it finishes once the new sequence
		/// is built, not when the sequence ends.
		/// </summary>
		public IEnumerator ArrangeCo(WindDirection wind, bool isAnim, float duration = 0.3f)
		{
			yield return ArrangeTilesCo(CalculateTileTransforms(wind), wind, isAnim, duration);
		}

		/// <summary>
		/// Centre point for held tiles: 0.2 above this area's origin, pushed toward the wind's side
		/// by showPosRatio times the unscaled width or height.
		/// </summary>
		private Vector3 CalculateWindHoldPos(WindDirection wind)
		{
			var originOffset = new Vector3(0.0f, 0.2f, 0.0f);
			switch (wind)
			{
				case WindDirection.South:
					originOffset.z -= height * showPosRatio.y;
					break;
				case WindDirection.North:
					originOffset.z += height * showPosRatio.y;
					break;
				case WindDirection.East:
					originOffset.x += width * showPosRatio.x;
					break;
				case WindDirection.West:
					originOffset.x -= width * showPosRatio.x;
					break;
			}

			return originOffset;
		}

		/// <summary>
		/// Lines the given tiles up side by side, centred on the wind's hold position, scaled to
		/// showScale and turned to showAngle, then updates the marker over the first tile. Null or
		/// empty input logs an error and ends at once. Without animation no tile is moved; only the
		/// marker is updated.
		/// </summary>
		public IEnumerator MoveToCo(WindDirection wind, IEnumerable<Tile> tiles, bool isAnim, 
			float animDuration = 0.2f, float arrangeDuration = 0.3f)
		{
			if (tiles == null || tiles.Count() == 0)
			{
				DebugWrapper.LogError("No tiles are discarded");
				yield break;
			}

			var originOffset = CalculateWindHoldPos(wind);
			int halfMaxIndex = tiles.Count() - 1;
			float width = TileManager.Instance.TileSize.x * showScale.x;
			// Tile i goes to -halfWidth + i * width; for example, three tiles of width 2 land at
			// -2, 0 and 2.
			float halfWidth = width * halfMaxIndex * 0.5f;
			var showid = _marker.Show(tiles.First());
			var seq = DOTween.Sequence();
			var i = 0;
			foreach (var tile in tiles)
			{
				if (isAnim)
				{
					// Position is tweened in local space, but rotation in world space.
					seq.Join(tile.transform.DOLocalMove(originOffset + Vector3.left * halfWidth + Vector3.right * width * i, animDuration))
						.Join(tile.transform.DORotateQuaternion(Quaternion.Euler(showAngle), animDuration))
						.Join(tile.transform.DOScale(showScale, animDuration));
				}
				++i;
			}

			if (isAnim)
			{
				yield return seq.WaitForCompletion();
			}
			
			// Pairs with the Show above; any Hide or newer Show in between makes this do nothing.
			_marker.UpdateState(showid);
			if (isAnim)
			{
				yield return new WaitForSeconds(showDuration);
			}
		}

		public bool IsArrangeNeeded(WindDirection wind)
		{
			return _dirtyFlags[(int) wind];
		}

		/// <summary>
		/// Destroys every discarded tile and empties all lists and flags. In edit mode tiles are
		/// destroyed immediately; in play mode null entries are skipped.
		/// </summary>
		[ContextMenu("Clear")]
		public void Clear()
		{
			if (Application.isPlaying)
			{
				_marker.Hide();
			}
			foreach (var list in _discards)
			{
				foreach (var tile in list)
				{
					if (Application.isPlaying)
					{
						if (tile != null)
						{
							Destroy(tile.gameObject);
						}	
					}
					else
					{
						DestroyImmediate(tile.gameObject);
					}
				}

				list.Clear();
			}

			for (int i = 0; i < _dirtyFlags.Length; ++i)
			{
				_dirtyFlags[i] = false;
			}
		}

		/// <summary>
		/// Editor helper that fills each wind with 18 debug tiles and lays them out without
		/// animation. It bypasses AddTile, so the tiles are not registered with TileManager and no
		/// flags are set.
		/// </summary>
		[ContextMenu("Create Test Tiles")]
		public void Test()
		{
			SetBounds(width, height);
			for (int i = 0; i < 18; ++i)
			{
				_discards[0].Add(TileManager.Instance.InstantiateDebugTile(transform));
				_discards[1].Add(TileManager.Instance.InstantiateDebugTile(transform));
				_discards[2].Add(TileManager.Instance.InstantiateDebugTile(transform));
				_discards[3].Add(TileManager.Instance.InstantiateDebugTile(transform));
			}
			Arrange(WindDirection.South, false);
			Arrange(WindDirection.East, false);
			Arrange(WindDirection.North, false);
			Arrange(WindDirection.West, false);
		}

		/// <summary>
		/// Draws the area as a world-space box, width by height, at this object's position.
		/// </summary>
		private void OnDrawGizmos()
		{
			Gizmos.color = Color.magenta;
			Gizmos.DrawWireCube(transform.position, new Vector3(width, 0.01f, height));
		}

		/// <summary>
		/// Editor helper that walks South through West by incrementing the enum. It sizes each
		/// wind's list to exactly the row capacity, adding debug tiles or destroying extras from
		/// the end, then snaps the layout.
		/// </summary>
		[ClickMe]
		private void TestFill()
		{
			SetBounds(width, height);
			for (WindDirection wind = WindDirection.South; wind <= WindDirection.West; ++wind)
			{
				int count = 0;
				// Capacity sums rows until the row limit or a row with no room. For example,
				// rectangle Staggered with a max of 10, stagOffset 3 and 4 rows gives 10 + 7 + 4 +
				// 1 = 22.
				var maxRow = IsHorizontal(wind) ? _snRowCount : _ewRowCount;
				for (int i = 0; i < maxRow; ++i)
				{
					int c = CalculateRowMaxTileCount(wind, i);
					if (c <= 0)
					{
						break;
					}

					count += c;
				}
				var tiles = GetTileList(wind);
				var n = tiles.Count;
				for (int i = 0; i < count - n; ++i)
				{
					tiles.Add(TileManager.Instance.InstantiateDebugTile(transform));
				}
				for (int i = n - 1; i >= count; --i)
				{
					tiles[i].SafeDestroy();
					tiles.RemoveAt(i);
				}
				Arrange(wind, false);
			}
		}

		/// <summary>
		/// Also destroys Tile children that are not in any list.
		/// </summary>
		[ClickMe]
		private void TestClear()
		{
			Clear();
			GetComponentsInChildren<Tile>().ForEach(t => { t.gameObject.SafeDestroy(); });
		}
	}
}
