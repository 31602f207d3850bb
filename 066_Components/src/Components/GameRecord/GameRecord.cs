/*
 * Defines the in-memory game record that the binary serializers read and write. It has a header
 * struct of summary fields, plus room info, a character snapshot, message lists, a field value and
 * a log string used by new-game records. Two factory methods build these from upload data, and the
 * exception types mark an unknown compression flag or malformed counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Home;
using GameBase;

namespace Components.GameRecord {
	[Serializable]
	public struct GameRecordHeader {
		public string UserName;
		public string AppVersion;
		public string GameVersion;
		public DateTime SaveTime;
		public string GameSign;
		public RoomType RoomType;
		public string ServerName;
		public long Multiply;
		public long Score;
		public float LengthSeconds;
		public string NewGameId;
		public RecordStyle[] Styles;
		public ServerType ServerType;
		public int SubGameIndex;

		/// <summary>
		/// GameVersion is left empty and RoomType is set to NORMAL. LengthSeconds divides the epoch
		/// difference by 1000, so a begin of 1000 and a finish of 91500 give 90.5 seconds.
		/// </summary>
		public static GameRecordHeader FromRecordData(RecordData data) {
			return new GameRecordHeader {
				UserName = data.player,
				AppVersion = Configs.AppVersion,
				NewGameId = data.gameId,
				GameSign = data.GameSign,
				GameVersion = "",
				RoomType = RoomType.NORMAL,
				ServerName = data.gameServer,
				Multiply = data.bet,
				Score = data.wuxing,
				SaveTime = TimeUtility.TimeSpanToDateTime(data.SaveTime),
				LengthSeconds = (data.finishTimeEpoch - data.beginTimeEpoch) / 1000f,
				Styles = data.styles,
				ServerType = data.serverType,
				SubGameIndex = data.subGameIndex,
			};
		}
	}

	[Serializable]
	public class GameRecord {
		public GameRecordHeader Header;

		public string RoomName;
		public int SeatIndex;
		public CharacterSnapshot Character;
		public List<Message> Messages;
		public List<Message> UserMessages;
		public object Field;

		public string gameLogs;

		/// <summary>
		/// A non-empty NewGameId switches BinarySerializerV4 to its new-game layout.
		/// </summary>
		public bool IsNewGame => !string.IsNullOrEmpty(Header.NewGameId);

		/// <summary>
		/// Room fields get empty defaults, and the log comes from data.Upload, which must not be
		/// null.
		/// </summary>
		public static GameRecord FromNewGameRecord(GameRecordData data) {
			return new GameRecord {
				Header = data.Header,
				RoomName = "",
				SeatIndex = 0,
				Character = new CharacterSnapshot(),
				Messages = new List<Message>(),
				UserMessages = new List<Message>(),
				gameLogs = data.Upload._videoData
			};
		}
	}

	public class FormatNotSupportException : Exception { }

	public class BadFormatException : Exception { }

	public class RecordException : Exception {
		public RecordException(string message) : base(message) { }
	}
}
