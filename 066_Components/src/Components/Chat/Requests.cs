/*
 * Builds the ordered string list for an outgoing chat message and declares the chat message types
 * queued on the game.chat channel.
 */
using System.Collections.Generic;
using GameBase;

namespace Components.Chat
{
	public class Requests
	{
		public static List<string> buildChatMsg(TChatType chatType, string toUser, string content, string roomName)
		{
			var result = new List<string>();
			// Order: header, then the room name for common chat only, receiver and content, then
			// for friend chat the numeric chat type and 1 or 0 for whether a receiver was given.
			// Example: friend chat to B saying hi gives the friend header, B, hi, the type number
			// and 1.
			result.Add(getMsgHeaderFromChatType(chatType));
			if (chatType == GameBase.TChatType.ctCommon)
			{
				result.Add(roomName);
			}
			result.Add(toUser);
			result.Add(content);
			if (chatType == TChatType.ctFriend)
			{
				result.Add(((int)chatType).ToString());
				result.Add(string.IsNullOrEmpty(toUser) ? "0" : "1");
			}
			return result;
		}

		private static string getMsgHeaderFromChatType(TChatType chatType)
		{
			switch (chatType)
			{
				case TChatType.ctCommon:
					return "<cg_Chat>";
				case TChatType.ctFriend:
					return "<c_Channel_Chat>";
				case TChatType.ctConsortia:
					return "<c_Consortia_Chat>";
				// Unlisted types reuse the common header but never get the room name.
				default:
					return "<cg_Chat>";
			}
		}

	}

	[GameBase.EventQueueMessage("", "game", Channel = "game.chat")]
	public class ChatMessage
	{
		public GameBase.TChatType Type;
		public string FromUser;
		public string ToUser;
		public string Content;
		public string SelfName;
	}

	[GameBase.EventQueueMessage("", "game", Channel = "game.chat")]
	public class ChatRequest : ChatMessage
	{
	}

	[GameBase.EventQueueMessage("", "game", Channel = "game.chat")]
	public class ChatListModel
	{
		public bool Reset;
		public ChatMessage[] MessageList;
		public bool IsHistory;
	}
}
