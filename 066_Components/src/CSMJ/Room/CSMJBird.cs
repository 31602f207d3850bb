/*
 * Holds one bird tile and sets the tile code it shows.
 */
using UnityEngine;
using Mahjong;
namespace CSMJ.Room
{
	public class CSMJBird : MonoBehaviour
    {
		[SerializeField]
		private Tile _tile;

		public void SetTile(int tileCode)
        {
			_tile.Code = tileCode;
		}
    }
}
