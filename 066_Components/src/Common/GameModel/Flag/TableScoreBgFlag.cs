/*
 * Game-channel event queue message with a single flag saying whether the table score background
 * shows.
 */
using GameBase;

using EventQueueMessageAttribute = GameBase.EventQueueMessageAttribute;

namespace Common.GameModel.Flag
{
	[EventQueueMessage("", Channel = "game")]
	[System.Serializable]
	public struct TableScoreBgFlag
	{
		public bool show;
	}
}
