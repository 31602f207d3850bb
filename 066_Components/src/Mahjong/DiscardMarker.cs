/*
 * Marks one tile and uses request ids so that only the latest request takes effect. Show records
 * the tile and returns the current unscaled time as an id, and Hide invalidates the request and
 * deactivates the marker. UpdateState activates the marker only when given the latest id and that
 * request was a Show.
 */
using UnityEngine;

namespace Mahjong
{
	public class DiscardMarker : MonoBehaviour
	{
		private Tile _markedTile;
		private bool _isLatestRequestVisible;
		private float _latestRequestTime;

		public float Show(Tile markedTile)
		{
			_isLatestRequestVisible = true;
			_latestRequestTime = Time.unscaledTime;
			_markedTile = markedTile;
			return _latestRequestTime;
		}

		public void Hide()
		{
			_isLatestRequestVisible = false;
			_latestRequestTime = Time.unscaledTime;
			DoHide();
		}

		public bool IsMarkedTile(Tile tile)
		{
			return tile == _markedTile;
		}

		public void UpdateState(float requestTime)
		{
			// Ids within 0.001 s count as equal; requests in the same frame share an id.
			if (_isLatestRequestVisible && Mathf.Abs(_latestRequestTime - requestTime) < 0.001f)
			{
				DoShow();
			}
		}

		private void DoShow()
		{
			if (_markedTile == null)
			{
				return;
			}
			transform.localPosition = _markedTile.transform.localPosition;
			// A standing tile gets the marker at 0.8 of its height along its up axis; otherwise
			// the marker sits half of TileSize.z along the tile's forward axis.
			var yOffset = _markedTile.Status == TileStatus.Stand ? _markedTile.TileSize.y * 0.8f : _markedTile.TileSize.z * 0.5f;
			var localDirection = _markedTile.Status == TileStatus.Stand ? _markedTile.transform.up : _markedTile.transform.forward;
			transform.localPosition += yOffset * localDirection;

			// For a standing tile, the marker's x tilt is the negation of the tile's.
			var localRotation = _markedTile.Status == TileStatus.Stand
				? new Vector3(360.0f - _markedTile.transform.localEulerAngles.x, 0, 0)
				: Vector3.zero;
			transform.localEulerAngles = localRotation;

			gameObject.SetActive(true);
		}

		private void DoHide()
		{
			gameObject.SetActive(false);
		}
	}
}
