/*
 * Parses incoming chat replies into TChatInfo. Hall and room replies delegate to TChatInfo
 * unpackers, while consortia and channel replies read fields by position from the string list.
 */
using System.Collections.Generic;
using GameBase;

namespace Components.Chat
{
	public class Responses
	{
		private const string channel = "chat";

		[GameBase.CommHeader("<sh_Chat>")]
		[EventQueueMessage("", "game", Channel = "chat")]
		public struct ChatInHall : IResponse
		{
			public TChatInfo info;

			public void Parse(List<string> strList, long ticks)
			{
				info = TChatInfo.UnpackHallChat(strList, ticks);
			}
		}

		[EventQueueMessage("", "game", Channel = "chat")]
		public struct ChatInRoom : IResponse
		{
			public TChatInfo info;

			public void Parse(List<string> strList, long ticks)
			{
				info = TChatInfo.UnpackRoomChat(strList, ticks);
			}
		}

		[CommHeader("<s_Consortia_Chat>")]
		[EventQueueMessage("", "game", Channel = "chat")]
		public struct ConsortiaChat : IResponse
		{
			public TChatInfo info;

			public void Parse(List<string> strList, long ticks)
			{
				var count = strList.Count;
				info.m_Type = TChatType.ctConsortia;
				// Content is the last element; index 1 is the sender when there are more than two
				// elements, and index 2 the receiver when there are more than three.
				info.m_Content = strList[count - 1];
				if (count > 2)
				{
					info.m_SrcName = strList[1];
				}
				if (count > 3)
				{
					info.m_DestName = strList[2];
				}
			}
		}

		[CommHeader("<s_Channel_Chat>")]
		[EventQueueMessage("", "game", Channel = "chat")]
		public struct ChannelChat : IResponse
		{
			public TChatInfo info;

			public void Parse(List<string> strList, long ticks)
			{
				// The last element is the numeric type and the one before it the content;
				// int.Parse throws on non-numeric text. Example: [x, A, B, hi, 4] gives type 4,
				// content hi, sender A and receiver B.
				info.m_Type = (TChatType)int.Parse(strList[strList.Count - 1]);
				info.m_Content = strList[strList.Count - 2];
				if (strList.Count > 3)
				{
					info.m_SrcName = strList[1];
				}
				if (strList.Count > 4)
				{
					info.m_DestName = strList[2];
				}
			}
		}
	}
}
