/*
 * Defines action records (click, app-task launch, long press, pay, report, voice chat, show and
 * statistics event) that each turn themselves into a sequence of EDN keyword/value pairs through
 * ToEdnKeyValues. Every record except the statistics one starts its sequence with the Keyword.Type
 * pair that names the action, then adds its own fields. The click, long-press, show and voice-chat
 * records also add the pairs of a shared BasicContext, which leaves out absent fields. Click, long
 * press and show then add optional custom data. ClickIdExtensions.Report is a shortcut that builds
 * a click record through the database and publishes it.
 */
using Components.DataCenter;
using Components.Extend;
using Components.ServerEvent;
using Keyword = Components.ServerEvent.Keyword;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pay;
using Components.Pay;
using Zalnotia;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Components.Topic.ActionTopic
{
    // 点击
    public class ActionClickTopic : IEdnData
    {
        public readonly ClickId ClickId;
        public readonly BasicContext Context;
        public readonly IEdnData CustomData;

        public Edn ActionType => Keyword.Action.Click;

        /// <summary>
        /// customData defaults to null, and then no pairs follow the context pairs.
        /// </summary>
        public ActionClickTopic(ClickId clickId, BasicContext context, IEdnData customData=null)
        {
            ClickId = clickId;
            Context = context;
            CustomData = customData;
        }

        /// <summary>
        /// The iterator is lazy, so fields are read only when the caller enumerates. The order is
        /// type, id, context, then custom data. Pairs are not de-duplicated, so a custom key that
        /// repeats a context key appears twice.
        /// </summary>
        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, ActionType);
            yield return Tuple.Create(Keyword.Action.Id, ClickId.ToCommFieldKw());
            // Context must be non-null. A null one throws here, when the sequence is enumerated
            // rather than when the record is constructed.
            foreach (var t in Context.ToEdnKeyValues())
                yield return t;
            if (CustomData != null)
            {
                foreach (var t in CustomData.ToEdnKeyValues())
                    yield return t;
            }
        }
    }

    // 启动游戏内调用的app任务
    public class ActionLaunchAppTaskTopic
    {
        /// <summary>
        /// Only the enum name reaches the output: taskType.ToString() gives "Clipboard" or
        /// "UrlScheme" as the task-type string.
        /// </summary>
        public enum Type
        {
            Clipboard, // 剪切板任务
            UrlScheme, // URL scheme
        }

        public Type taskType;
        public string scene;    // nodeType
        public string model;    //自定义数据
        public string cmd;      // 模块
        public ActionLaunchAppTaskTopic(Type type, string scene, string model, string cmd)
        {
            taskType = type;
            this.scene = scene;
            this.model = model;
            this.cmd = cmd;
        }

        /// <summary>
        /// This class does not implement IEdnData, but it builds the same kind of pair sequence.
        /// Its keys have no namespace (Edn.Kw(null, ...)), and the pair for each of the four string
        /// fields is always yielded.
        /// </summary>
        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, Keyword.Action.LaunchAppTask);
            yield return Tuple.Create(Edn.Kw(null, "task-type"), Edn.NewEString(taskType.ToString()));
            yield return Tuple.Create(Edn.Kw(null, "scene"), Edn.NewEString(scene));
            yield return Tuple.Create(Edn.Kw(null, "model"), Edn.NewEString(model));
            yield return Tuple.Create(Edn.Kw(null, "cmd"), Edn.NewEString(cmd));
        }
    }

    // 长按
    public class ActionLongPressTopic : IEdnData
    {
        public readonly LongPressId LongPressId;
        public readonly BasicContext Context;
        public readonly IEdnData CustomData;

        public Edn ActionType => Keyword.Action.LongPress;

        public ActionLongPressTopic(LongPressId longPressId, BasicContext context, IEdnData customData=null)
        {
            LongPressId = longPressId;
            Context = context;
            CustomData = customData;
        }

        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, ActionType);
            yield return Tuple.Create(Keyword.Action.Id, LongPressId.ToCommFieldKw());
            foreach (var t in Context.ToEdnKeyValues())
                yield return t;
            if (CustomData != null)
            {
                foreach (var t in CustomData.ToEdnKeyValues())
                    yield return t;
            }
        }
    }

    public class ActionPayTopic : IEdnData
    {
        public readonly PayActionId ActionId;
        public readonly PayChannel Channel;
        public readonly string TradeId;
        public readonly string SeedId;
        public readonly string IapProductId;

        public Edn ActionType => Keyword.Action.Pay;

        /// <summary>
        /// Values are copied out of payTrade once, here, so later changes to that trade do not
        /// reach this record. A null seed only leaves SeedId null.
        /// </summary>
        public ActionPayTopic(PayActionId actionId, PayTrade payTrade)
        {
            ActionId = actionId;
            Channel = payTrade.payChannel;
            TradeId = payTrade.tradeId;
            SeedId = payTrade.seed?.seedId;
            IapProductId = payTrade.iapProductId;
        }

        /// <summary>
        /// Channel and trade id are always emitted. Seed id and IAP product id are each left out
        /// when null, so the result has four to six pairs; a trade without a seed yields at most
        /// five.
        /// </summary>
        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, ActionType);
            yield return Tuple.Create(Keyword.Action.Id, ActionId.ToCommFieldKw());
            yield return Tuple.Create(EdnHelper.ParseKw("trade/channel"), Channel.ToCommFieldKw());
            yield return Tuple.Create(EdnHelper.ParseKw("trade/id"), EdnHelper.ToEString(TradeId));
            if (SeedId != null)
                yield return Tuple.Create(EdnHelper.ParseKw("seed/id"), EdnHelper.ToEString(SeedId));
            if (IapProductId != null)
                yield return Tuple.Create(EdnHelper.ParseKw("seed/iap-product-id"), EdnHelper.ToEString(IapProductId));
        }
    }

    // 上报错误
    public class ActionReportTopic : IEdnData
    {
        public readonly string Cmd;
        public readonly string Content;

        public Edn ActionType => Keyword.Action.Report;

        public ActionReportTopic(string cmd, string content)
        {
            Cmd = cmd;
            Content = content;
        }

        /// <summary>
        /// Both strings are always emitted after the type pair, so the result always has exactly
        /// three pairs.
        /// </summary>
        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, ActionType);
            yield return Tuple.Create(EdnHelper.ParseKw("cmd"), EdnHelper.ToEString(Cmd));
            yield return Tuple.Create(EdnHelper.ParseKw("content"), EdnHelper.ToEString(Content));
        }
    }

    // 语音聊天
    public class ActionRtcTopic : IEdnData
    {
        public readonly string EventType;  
        public readonly string ChannelName;
        public readonly string PropId;
        public readonly string EventTo;
        public readonly BasicContext Context;

        public Edn ActionType => Keyword.Action.Rtc;

        public ActionRtcTopic(string eventType, string channelName, string propId, string eventTo, BasicContext context)
        {
            EventType = eventType;
            ChannelName = channelName;
            PropId = propId;
            EventTo = eventTo;
            Context = context;
        }

        /// <summary>
        /// Only event/type is always emitted. Channel name, prop id and event target each appear
        /// only when non-null. The context pairs come last, so Context must be non-null when this
        /// is enumerated.
        /// </summary>
        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, ActionType);
            yield return Tuple.Create(EdnHelper.ParseKw("event/type"), EdnHelper.ToEString(EventType));
            if (ChannelName != null)
                yield return Tuple.Create(EdnHelper.ParseKw("channel/name"), EdnHelper.ToEString(ChannelName));
            if (PropId != null)
                yield return Tuple.Create(EdnHelper.ParseKw("prop-id"), EdnHelper.ToEString(PropId));
            if (EventTo != null)
                yield return Tuple.Create(EdnHelper.ParseKw("event/to"), EdnHelper.ToEString(EventTo));
            foreach (var t in Context.ToEdnKeyValues())
                yield return t;
        }
    }

    // 消息显示
    public class ActionShowTopic : IEdnData
    {
        /// <summary>
        /// These fields are not readonly and ToEdnKeyValues reads them lazily. Assignments made
        /// after construction but before enumeration therefore change the emitted pairs.
        /// </summary>
        public ShowId ShowId;
        public BasicContext Context;
        public IEdnData CustomData;
        
        public Edn ActionType => Keyword.Action.Show;

        public ActionShowTopic(ShowId showId, BasicContext context, IEdnData customData=null)
        {
            ShowId = showId;
            Context = context;
            CustomData = customData;
        }

        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, ActionType);
            yield return Tuple.Create(Keyword.Action.Id, ShowId.ToCommFieldKw());
            foreach (var t in Context.ToEdnKeyValues())
                yield return t;
            if (CustomData != null)
            {
                foreach (var t in CustomData.ToEdnKeyValues())
                    yield return t;
            }
        }
    }

    // 埋点事件
    public class ActionStatisticsEventTopic : IEdnData
    {
        private string _statisId;

        public Edn ActionType => Keyword.Action.StatisticsEvent;

        public ActionStatisticsEventTopic(string statisId)
        {
            _statisId = statisId;
        }

        /// <summary>
        /// Builds an array eagerly instead of yielding, and puts the statistic-id pair before the
        /// type pair, the reverse of the other records. Exactly two pairs are returned.
        /// </summary>
        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            return new[]
            {
                Tuple.Create(EdnHelper.ParseKw("event/statistic-id"), Edn.NewEString(_statisId)),
                Tuple.Create(Keyword.Type, ActionType),
            };
        }
    }

    public class BasicContext
    {
        public readonly string Username;
        public readonly ServerGameType GameType;
        public readonly string ServerName;
        public readonly string RoomNo;

        public BasicContext(string username, ServerGameType gameType, string serverName, string roomNo)
        {
            Username = username;
            GameType = gameType;
            ServerName = serverName;
            RoomNo = roomNo;
        }

        /// <summary>
        /// Each field is emitted only when present: the strings when non-null, and GameType when it
        /// differs from default(ServerGameType). For example, (null, default, "s1", null) yields
        /// only the server/name pair, and an all-null/default context yields nothing.
        /// </summary>
        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            if (Username != null)
                yield return Tuple.Create(Edn.Kw("user", "name"), EdnHelper.ToEString(Username));
            if (GameType != default(ServerGameType))
                yield return Tuple.Create(Edn.Kw("game", "type"), GameType.ToCommFieldKw());
            if (ServerName != null)
                yield return Tuple.Create(Edn.Kw("server", "name"), EdnHelper.ToEString(ServerName));
            if (RoomNo != null)
                yield return Tuple.Create(Edn.Kw("room", "no"), EdnHelper.ToEString(RoomNo));
        }
    }

    public static class ClickIdExtensions
    {
        /// <summary>
        /// Callers may pass zero or more pairs. When IsNullOrEmpty reports the array as null or
        /// empty, null is passed, so the click record carries no custom data. Otherwise the pairs
        /// are wrapped in RawEdnKeyValues. The record comes from App.database.BuildActionClickTopic
        /// and goes straight to App.Topics.Publish.
        /// </summary>
        public static void Report(this ClickId clickId, params Tuple<Edn, Edn>[] customData)
        {
            App.Topics.Publish(App.database.BuildActionClickTopic(clickId, customData.IsNullOrEmpty() ? null : new RawEdnKeyValues(customData)));
        }
    }
}
