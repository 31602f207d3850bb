/*
 * Turns server task events into display data: a description, the parsed game types, legacy
 * destinations and a TaskEffectType. Effect levels are optional fields in taskAddition.
 * long.MinValue marks a level as unset, so an unset level falls back to a shared level or a fixed
 * default. Start and finish levels share one threshold ladder, while progress and expiry each use
 * a narrower one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Nornerio.CoreData.Games;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using TaskDestination = Nornerio.CoreData.Events.Extends.Legacy.TaskDestination;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

using Components.Parsers.Json;

namespace Components.ServerEvent
{
	public static class ExtendTaskProgressEvent
	{
		/// <summary>
		/// Uses the first text that exists: taskAddition's custom description, then
		/// taskProgressName, then a phrase for each known taskCategory with taskTarget inserted;
		/// any other category gets a fixed generic text.
		/// </summary>
		public static string ToDescription(this TaskProgressEvent t)
		{
			if (t.taskAddition?.customDescription != null)
			{
				return t.taskAddition.customDescription;
			}
			if (t.taskProgressName != null)
			{
				return t.taskProgressName;
			}

			switch (t.taskCategory)
			{
				case Nornerio.CoreData.Events.Extends.TaskCategory.DuiJuRound:
					return $"对局{t.taskTarget}局";
				case Nornerio.CoreData.Events.Extends.TaskCategory.DuiJuWin:
					return $"赢{t.taskTarget}局";
				case Nornerio.CoreData.Events.Extends.TaskCategory.DuiJuBigWin:
					return $"大胜{t.taskTarget}局";
				case Nornerio.CoreData.Events.Extends.TaskCategory.DuiJuContinuousWin:
					return $"连胜{t.taskTarget}局";
				default:
					return "挑战任务";
			}
		}

		/// <summary>
		/// Returns null, not an empty array, when taskGames is null. Names are lowercased and
		/// wrapped as JSON before parsing, so mixed-case server values map to the same
		/// ServerGameType.
		/// </summary>
		public static Nornerio.CoreData.Games.ServerGameType[] TaskServerGames(this TaskProgressEvent t)
		{
			var ts = t.taskGames;
			if (ts == null)
			{
				return null;
			}

			return ts
			// 服务端传入的game_type 可能大小写混合，转小写
			.Select(x => x.ToLower())
			// 转换为JsonData
			.Select(x => new LitJson.JsonData(x))
			// parse 任务服务器名称
			.Select(x => JsonSmartParser.Parser.Parse<ServerGameType>(x))
			.ToArray();
		}

		/// <summary>
		/// Parses legacy server task create paramenter to create new destinations. A complete existence, data-only legacy method. <br />
		/// 解析旧有任务前往目的地数据以创建新的任务前往目的地数据。一个成熟的，纯数据的，遗留方法。
		/// </summary>
		/// <param name="gameTypes">Legacy server game type; 从旧有任务参数中解析出的服务器游戏类型</param>
		/// <param name="serverNames">Legacy server game server; 从旧有任务参数中解析出的服务器游戏房间</param>
		/// <param name="canOpenHyperlink">Can Open; 能否打开超链接</param>
		public static List<TaskDestination> CreateTaskDestinationsFromGameAndServer(
			ServerGameType[] gameTypes,
			string[] serverNames,
			bool canOpenHyperlink = true
		)
		{
			// A known game with a server list gives one hyperlink destination per server name, so
			// 2 games and 3 servers give 6. A game without a server list, or an Unknown game,
			// gives one destination showing only the game name. A known game with an empty array
			// gives none, and null gameTypes returns an empty list.
			List<TaskDestination> defaultTaskDestinations = new List<TaskDestination>();
			if (gameTypes != null)
			{
				gameTypes.ForEach((gameName) =>
				{
					var appearance = new PropertyAppearance() { Body = gameName.ToString() };
					if (serverNames != null)
					{
						if (gameName != ServerGameType.Unknown)
						{
							foreach (string hallName in serverNames)
							{
								defaultTaskDestinations.Add(new TaskDestination()
								{
									appearance = new PropertyAppearance() { Body = "appearance.body/from-hyperlink" },
									hyperlink = new GameHyperlink()
									{
										gameType = gameName,
										serverName = hallName
									},
									canOpenHyperlink = canOpenHyperlink,
								});
							}
						}
						else
						{
							defaultTaskDestinations.Add(new TaskDestination() { appearance = appearance });
						}
					}
					else
					{
						defaultTaskDestinations.Add(new TaskDestination() { appearance = appearance });
					}
				});
			}
			return defaultTaskDestinations;
		}

		public static TaskEffectType GetEffectType(this TaskProgressEvent task)
		{
			// Target 5: finished 0 is start, 3 is progress, and 5 or 7 is finish. A zero target
			// always takes the finish effect, because this check runs before the zero check.
			if (task.taskFinished >= task.taskTarget)
			{
				return task.GetFinishEffectType();
			}
			else if (task.taskFinished == 0)
			{
				return task.GetStartEffectType();
			}
			else
			{
				return task.GetProgressEffectType();
			}
		}

		private static long GetTaskEffectLevel(this TaskProgressEvent task) => task.taskAddition?.taskEffectLevel ?? 0;

		private static TaskEffectType GetStartEffectType(this TaskProgressEvent task)
		{
			// An unset start level falls back to taskEffectLevel, which is itself 0 (DefaultEvent)
			// when no addition exists.
			long effectLevel = task.taskAddition?.startEffectLevel ?? long.MinValue;
			if (effectLevel == long.MinValue)
			{
				effectLevel = task.GetTaskEffectLevel();
			}

			return GetEffectType(effectLevel);
		}

		public static TaskEffectType GetFinishEffectType(this TaskProgressEvent task)
		{
			long effectLevel = task.taskAddition?.finishEffectLevel ?? long.MinValue;
			if (effectLevel == long.MinValue)
			{
				effectLevel = task.GetTaskEffectLevel();
			}

			return GetEffectType(effectLevel);
		}

		private static TaskEffectType GetProgressEffectType(this TaskProgressEvent task)
		{
			// Unlike start and finish, an unset progress level gives SimpleEvent without falling
			// back. Any level of -5 or more is DefaultEvent, so progress never reaches Middle or
			// higher.
			long effectLevel = task.taskAddition?.progressEffectLevel ?? long.MinValue;
			if (effectLevel == long.MinValue)
			{
				return TaskEffectType.SimpleEvent;
			}

			if (effectLevel >= -5)
			{
				return TaskEffectType.DefaultEvent;
			}
			else if (effectLevel >= -15)
			{
				return TaskEffectType.SimpleEvent;
			}
			else if (effectLevel >= -25)
			{
				return TaskEffectType.Hide;
			}
			else
			{
				return TaskEffectType.Silence;
			}
		}

		public static TaskEffectType GetExpiredEffectType(this ServerTaskExpiredEventData task)
		{
			// Uses the task's expired level, else Show.EffectLevel, else 0; 7 and up is Strong, 3
			// to 6 is Middle, and lower is Hide.
			long effectLevel = task.Task?.ExpiredEffectLevel ?? long.MinValue;
			if (effectLevel == long.MinValue)
			{
				effectLevel = task.Show?.EffectLevel ?? 0;
			}

			if (effectLevel >= 7)
			{
				return TaskEffectType.Strong;
			}
			else if (effectLevel >= 3)
			{
				return TaskEffectType.Middle;
			}
			else
			{
				return TaskEffectType.Hide;
			}
		}

		/// <summary>
		/// Checked from the top. Level 8 fails 12 and passes 7, so it is Strong; level -10 is
		/// SimpleEvent; level -30 is Silence.
		/// </summary>
		private static TaskEffectType GetEffectType(long level)
		{
			if (level >= 12)
			{
				return TaskEffectType.MainlineDefault;
			}
			else if (level >= 7)
			{
				return TaskEffectType.Strong;
			}
			else if (level >= 3)
			{
				return TaskEffectType.Middle;
			}
			else if (level >= -5)
			{
				return TaskEffectType.DefaultEvent;
			}
			else if (level >= -15)
			{
				return TaskEffectType.SimpleEvent;
			}
			else if (level >= -25)
			{
				return TaskEffectType.Hide;
			}
			else
			{
				return TaskEffectType.Silence;
			}
		}
	}
}
