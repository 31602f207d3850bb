/*
 * Game status inside a room, with Idle as the zero default.
 */
using Nornerio.Bamboo.Debug;

namespace Components.DataCenter
{
	public enum GameStatus
	{
		Idle, // 当前处理空闲状态（在房间内）
		PlayingGame, // 正在游戏的过程中
		ShowBalance// 正在展示结算画面
	}
}
