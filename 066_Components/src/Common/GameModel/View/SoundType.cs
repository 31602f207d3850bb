/*
 * Keys a game sound by a region id and the speaker's sex.
 */
using GameBase;

namespace Common.GameModel.View
{
	/// <summary>
	/// 游戏音效类型
	/// </summary>
	public struct SoundType
	{
		public string regionId;
		public TSex sex;
	}
}
