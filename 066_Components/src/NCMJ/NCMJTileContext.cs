/*
 * Gives each tile a delegate that checks, at call time, whether its code is the room's current
 * jing.
 */
using System;
using Mahjong;

namespace NCMJ {
	[Serializable]
	public class NCMJTileContext
	{
		public Func<int, bool> checkShangJing;
		public static NCMJTileContext Make(int tileCode, NCMJRoomData data)
		{
			return new NCMJTileContext
			{
				checkShangJing = data.IsShangJingTile
			};
		}
	}
}
