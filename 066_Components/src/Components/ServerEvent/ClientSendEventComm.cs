/*
 * Builds EDN event maps for other users (prop transfers, shared game records, letters, trash talk,
 * highlights) and for action uploads, then posts each as a string to one event-collector endpoint.
 * Calls nest outward: the typed senders fill a base map through GetClientSendEvent,
 * SendEventToOtherClient adds :to, :type and :content, SendOfflineEvent appends an :expiration
 * map, SendEvent wraps everything under :event/content, and SendStrEvent posts it with retries,
 * error reporting and JSON parsing into SendEventResp. One static stats object counts requests,
 * retries, successes and failures across all calls. Keyword collects the EDN keywords used in
 * these payloads, and ExtendTaskDestination resolves a task destination's appearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Network;
using DefaultNamespace;
using GameAnalyticsSDK;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Prop;
using Zalnotia;
using GameBase.Http;
using Components.Utils;
using Components.Parsers.Json;
using UniRx;
using UnityEngine;
using Nornerio.Bamboo.Debug;
using Nornerio.CoreData.Events;
using GameBase;
using Nornerio.CoreData.Pattern.Extends;
using Plugins.Utils;
using Components.NetWork;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.ResponseProtocol;
using Nornerio.CoreData.Pattern;

namespace Components.ServerEvent
{
    public static class ClientSendEventComm
    {
        private const string Tag = "#ClientSendEventComm#";
        private const string ApiUrl = "https://app.example/client-event-collector";
        /// <summary>
        /// One counter object is shared by every send in the process. Logger is taken through a
        /// null-conditional, so it is null when App.logger.Info is null. ReportFn reports the total
        /// request count plus success and retry counts as a statistics event.
        /// </summary>
        private static readonly RequestStatistics stats = new()
        {
            Logger = App.logger.Info?.WithPrefix(Tag),
            ReportFn = s =>
                {
                    App.uniReport.ReportStatisticsEvent(
                        "ReportStatistics",
                        $"Total:{s.ReqCount}",
                        $"Succ:{s.SuccCount}, Retry:{s.RetryCount}"
                    );
                }
        };

        /// <summary>
        /// Only SendTransferPropEvent reads this; the record and letter senders hard-code 8
        /// seconds. 8f becomes 8000 ms after the conversion there.
        /// </summary>
        private static float transferEventShowTimeInSecond = 8f;

        /// <summary>
        /// A zero TimeSpan still sends an expiration, as a duration-typed map with value 0.
        /// </summary>
        public static IObservable<SendEventResp> SendEventToOtherClient(string toUserName, Edn sentContent)
        {
            return SendEventToOtherClient(toUserName, sentContent, TimeSpan.Zero);
        }

        public static IObservable<SendEventResp> SendEventToOtherClient(string toUserName, Edn sentContent,
            TimeSpan duration)
        {
            // Every direct message uses the same envelope: the recipient under :to, :event/message
            // under :type, and the caller's map under :content.
            return SendOfflineEvent(
                duration,
                Tuple.Create(EdnHelper.ParseKw("to"), Edn.NewEString(toUserName)),
                Tuple.Create(EdnHelper.ParseKw("type"), EdnHelper.ParseKw("event/message")),
                Tuple.Create(EdnHelper.ParseKw("content"), sentContent)
            );
        }

        /// <summary>
        /// The timestamp is passed through unchanged as an absolute expiration; no unit conversion
        /// happens here.
        /// </summary>
        public static IObservable<SendEventResp> SendEventToOtherClient(string toUserName, Edn sentContent,
            long validTimeStamp)
        {
            return SendOfflineEvent(
                validTimeStamp,
                Tuple.Create(EdnHelper.ParseKw("to"), Edn.NewEString(toUserName)),
                Tuple.Create(EdnHelper.ParseKw("type"), EdnHelper.ParseKw("event/message")),
                Tuple.Create(EdnHelper.ParseKw("content"), sentContent)
            );
        }

        public static IObservable<SendEventResp> SendOfflineEvent(TimeSpan duration,
            params Tuple<Edn, Edn>[] keyValues)
        {
            // The cast truncates fractional milliseconds toward zero; for example, 7 days gives
            // 604,800,000 and 180 days gives 15,552,000,000, which fits in a long.
            return SendOfflineEvent("time.type/duration", (long)duration.TotalMilliseconds, keyValues);
        }

        public static IObservable<SendEventResp> SendOfflineEvent(long timeStamp, params Tuple<Edn, Edn>[] keyValues)
        {
            return SendOfflineEvent("time.type/absolute", timeStamp, keyValues);
        }

        /// <summary>
        /// A caller can pass null explicitly to the params array, so that case builds a one-element
        /// array holding only the expiration pair instead of adding to null.
        /// </summary>
        private static IObservable<SendEventResp> SendOfflineEvent(string expiredType, long expiredValue,
            params Tuple<Edn, Edn>[] keyValues)
        {
            var expiration = Edn.MapOf(
                Tuple.Create(EdnHelper.ParseKw("expired-type"), EdnHelper.ParseKw(expiredType)),
                Tuple.Create(EdnHelper.ParseKw("expired-value"), Edn.NewEInteger(expiredValue))
            );
            var newTuple = Tuple.Create<Edn, Edn>(EdnHelper.ParseKw("expiration"), expiration);
            if (keyValues == null)
            {
                keyValues = new[] { newTuple };
            }
            else
            {
                keyValues = keyValues.Add(newTuple);
            }
            return SendEvent(keyValues);
        }

        /// <summary>
        /// The caller's pairs become the inner map, and the outer map has the single key
        /// :event/content; ToString turns it into the request body.
        /// </summary>
        public static IObservable<SendEventResp> SendEvent(params Tuple<Edn, Edn>[] keyValues)
        {
            return SendStrEvent(Edn.MapOf(
                Tuple.Create(EdnHelper.ParseKw("event/content"), Edn.MapOf(keyValues))
            ).ToString());
        }

        /// <summary>
        /// This takes the same shape as SendEvent, but the inner content is an arbitrary Clj map
        /// object instead of EDN pairs.
        /// </summary>
        public static IObservable<SendEventResp> SendCljEvent(object eventContentMap)
        {
            return SendStrEvent(Clj.Map(
                Clj.Keyword("event", "content"), eventContentMap
            ).ToString());
        }

        private static IObservable<SendEventResp> SendStrEvent(string str)
        {
            // The retry limit comes from dynamic config at comm/http/error-retry-times, with 1
            // passed as the CastInt default, and is read again on each call.
            var er = App.database.DynamicConfig.GetIn("comm", "http", "error-retry-times").CastInt(1);
            // The request is counted when this method runs, not on subscription, so an observable
            // that is never subscribed still raises the total.
            stats.NewRequest();
            // The retry strategy is built once per call, so its attempt counter belongs to this
            // request. DoOnError sees only the error left after retries stop, and Succ is counted
            // for each parsed response that is emitted.
            return GameBase.Http.RootTokenComm.PostEdnRequest(ApiUrl, str, not200Err: true, Network.CommMiddleware.ShortTimeout, respondEdn: false)
                .RetryWhen(BuildRetryStrategy(er))
                .DoOnError(OnReportError)
                .Select(Parsers.Json.JsonSmartParser.Parse<SendEventResp>)
                .Do(_ => stats.Succ());
        }

        // 可能导致 infinite streams.
        // !!! Use with caution.
        public static IObservable<T> RetryWhen<T>(this IObservable<T> source, Func<Exception, bool> shouldRetry)
        {
            // Defer builds a fresh chain per subscriber. retryable must be declared before the
            // assignment so that the Catch handler can return the same chain and resubscribe to
            // source. If shouldRetry keeps returning true, this loops.
            return Observable.Defer<T>(() =>
            {
                IObservable<T> retryable = null;
                retryable = source
                    .Catch<T, Exception>(ex =>
                    {
                        return shouldRetry(ex) ? retryable : Observable.Throw<T>(ex);
                    });
                return retryable;
            });
        }

        /// <summary>
        /// The counter lives in the closure. For maxRetryTimes 1, the first NetworkException sees 0
        /// &lt; 1 (counter becomes 1, retry) and the second sees 1 &lt; 1 (fail), giving at most
        /// two attempts in total.
        /// </summary>
        private static Func<Exception, bool> BuildRetryStrategy(int maxRetryTimes)
        {
            int retryTimes = 0;
            return e =>
            {
                // RetryWhen() 接受到的异常为 AggregateException，先解包。
                if (e is AggregateException ae)
                    e = ae.Flatten().InnerException!;

                // The type test comes first, so a non-network exception fails at once without
                // using up a retry.
                if (e is NetworkException && retryTimes++ < maxRetryTimes)
                {
                    stats.Retry();
                    return true;
                }
                else
                {
                    // Fail is counted only when a retry is declined; the exception then propagates
                    // to OnReportError through DoOnError.
                    stats.Fail();
                    return false;
                }
            };
        }

        /// <summary>
        /// A NotSupportedException with message "No login" returns before any logging or reporting.
        /// </summary>
        public static void OnReportError(Exception e)
        {
            if (e is NotSupportedException && e.Message == "No login")
                return;

            // Logging happens before unwrapping, so the log keeps the full aggregate.
            Debug.LogError(e);

            // 解包。
            if (e is AggregateException ae)
                e = ae.Flatten().InnerException!;

            // -1 stays as the status unless the exception carries a response with a status code.
            int statusCode = -1;
            string? content = null;
            switch (e)
            {
                case ResponseValidationFailedException r:
                    var response = r.Response;
                    statusCode = response?.GetStatusCode() ?? -1;
                    // Reading or decoding the body may throw; that is only logged, so the report
                    // is still sent, with "Empty" as content.
                    try
                    {
                        var rawContent = response?.GetContent();
                        content = rawContent != null ? System.Text.Encoding.UTF8.GetString(rawContent) : null;
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex);
                    }
                    break;
                case NetworkException n:
                    content = n.Error.ToString();
                    break;
                default:
                    // Any other exception is reported by its type name only.
                    content = e?.GetType().Name;
                    break;
            }

            content ??= "Empty";

            // The report is three strings; a network failure, for example, gives "ReportFail",
            // "-1" and the network error's text.
            App.uniReport.Report(new[] { "ReportFail", $"{statusCode}", content });
        }

        /// <summary>
        /// The event expires at the prop's validTo timestamp (absolute expiration). Besides the
        /// four base keys, it carries :event/prop-ids as a one-element vector of the prop id. The
        /// button's hyperlink points at the same prop id.
        /// </summary>
        public static IObservable<SendEventResp> SendTransferPropEvent(string toUserName, Property prop)
        {
            var msg = $"送给您{prop.name}道具";
            var showTime =
                (int)TimeSpan.FromSeconds(transferEventShowTimeInSecond)
                    .TotalMilliseconds; // 这个值设置与客户端表现表现有关系，表现时间设置为8s。防止社交app在刚传输的时候失效就表现不出来，表现给提前增加了时长。
            var interactionWithProp = Edn.MapOf(
                Tuple.Create(EdnHelper.ParseKw("hyperlink/type"), EdnHelper.ParseKw("hyperlink.type/prop")),
                Tuple.Create(EdnHelper.ParseKw("prop/id"), Edn.NewEString(prop.propId)));
            var clientSendEvent = GetClientSendEvent(
                new BaseEdnContents()
                {
                    eventType = GetType("transfer-prop"),
                    eventMsg = GetMsg(msg),
                    showTime = GetShowTime(showTime),
                    eventInteraction = GetInteraction("查看", interactionWithProp)
                },
                Tuple.Create(EdnHelper.ParseKw("event/prop-ids"), Edn.VecOf(Edn.NewEString(prop.propId)))
            );
            return SendEventToOtherClient(toUserName, clientSendEvent, prop.validTo);
        }

        /// <summary>
        /// This shares a game record by its code. The record code appears in the message text and
        /// in the hyperlink the button opens, and the event stays valid for 30 days.
        /// </summary>
        public static IObservable<SendEventResp> SendRecordEvent(string toUserName, GameRecord.GameRecordData recordHeader)
        {
            var eventType = "game-record";
            var recordCode = recordHeader.ID;
            var msg = $"给您分享精彩牌局！牌局码：{recordCode}";
            var showTime = (int)TimeSpan.FromSeconds(8).TotalMilliseconds;
            var interactionWithRecord = Edn.MapOf(
                Tuple.Create(EdnHelper.ParseKw("hyperlink/type"), EdnHelper.ParseKw("hyperlink.type/record")),
                Tuple.Create(EdnHelper.ParseKw("record/record-code"), Edn.NewEString(recordCode))
            );
            var clientSendEvent = GetClientSendEvent(
                new BaseEdnContents()
                {
                    eventType = GetType(eventType),
                    eventMsg = GetMsg(msg),
                    showTime = GetShowTime(showTime),
                    eventInteraction = GetInteraction("收藏", interactionWithRecord)
                }
            );
            // 30 days becomes 2,592,000,000 ms as the expired-value, which is larger than an int
            // but is held as a long here.
            return SendEventToOtherClient(toUserName, clientSendEvent, TimeSpan.FromDays(30));
        }

        /// <summary>
        /// The letter's text and sender name travel only inside the button's hyperlink map; the
        /// visible message is a fixed string. Expiration is 180 days.
        /// </summary>
        public static IObservable<SendEventResp> SendLetterEvent(string toUserName, string senderName,
            string textContent)
        {
            var msg = "给您送来一封信件";
            var showTime = (int)TimeSpan.FromSeconds(8).TotalMilliseconds;
            var interactionWithMessage = Edn.MapOf(
                Tuple.Create(EdnHelper.ParseKw("hyperlink/type"), EdnHelper.ParseKw("hyperlink.type/message-contents")),
                Tuple.Create(EdnHelper.ParseKw("message/content-text"), Edn.NewEString(textContent)),
                Tuple.Create(EdnHelper.ParseKw("message/sender-user"), Edn.NewEString(senderName))
            );
            var clientSendEvent = GetClientSendEvent(
                new BaseEdnContents()
                {
                    eventType = GetType("letter-message"),
                    eventMsg = GetMsg(msg),
                    showTime = GetShowTime(showTime),
                    eventInteraction = GetInteraction("接收", interactionWithMessage)
                }
            );
            return SendEventToOtherClient(toUserName, clientSendEvent, TimeSpan.FromDays(180));
        }

        /// <summary>
        /// This bypasses GetClientSendEvent, so the content has no :event/show, :event/message or
        /// :event/interaction keys. It uses the TimeSpan overload with zero duration.
        /// </summary>
        public static IObservable<SendEventResp> SendTrashTalkEvent(string toUserName, string trashId, string regionId)
        {
            var extraContents = Edn.MapOf(new[]
            {
                Tuple.Create(EdnHelper.ParseKw("event/type"), EdnHelper.ParseKw("trash-talk")),
                Tuple.Create(EdnHelper.ParseKw("event/effect-type"), EdnHelper.ParseKw("event.effect-type/trash-talk")),
                Tuple.Create(EdnHelper.ParseKw("trash/region"), Edn.NewEString(regionId)),
                Tuple.Create(EdnHelper.ParseKw("trash/id"), Edn.NewEString(trashId)),
            });

            return SendEventToOtherClient(toUserName, extraContents);
        }

        /// <summary>
        /// All three display fields are set to Edn.ENull, so the keys are still present in the map
        /// but carry null values. The event lasts 7 days.
        /// </summary>
        public static IObservable<SendEventResp> SendHighlightEvent(string toUserName)
        {
            var eventType = "highlight-store";
            var clientHighlightEvent = new BaseEdnContents()
            {
                eventType = GetType(eventType),
                eventInteraction = Edn.ENull,
                eventMsg = Edn.ENull,
                showTime = Edn.ENull
            };
            return SendEventToOtherClient(toUserName, GetClientSendEvent(clientHighlightEvent),
                TimeSpan.FromDays(7));
        }

        private static Edn GetType(string eventType)
        {
            return EdnHelper.ParseKw(eventType);
        }

        private static Edn GetMsg(string eventMsg)
        {
            return Edn.NewEString(eventMsg);
        }

        /// <summary>
        /// replayable defaults to true and no sender here overrides it.
        /// </summary>
        private static Edn GetShowTime(int showMs, bool replayable = true)
        {
            return Edn.MapOf(
                Tuple.Create(EdnHelper.ParseKw("show/duration"), Edn.NewEInteger(showMs)),
                Tuple.Create(EdnHelper.ParseKw("show/event-replayable"), Edn.NewEBool(replayable))
            );
        }

        private static Edn GetInteraction(string btnText, Edn onInteractionHyperlink)
        {
            return Edn.MapOf(
                Tuple.Create(EdnHelper.ParseKw("interaction/title"), Edn.NewEString(btnText)),
                Tuple.Create(EdnHelper.ParseKw("interaction/on-click"), onInteractionHyperlink)
            );
        }

        /// <summary>
        /// The four base keys come first and any extra pairs are appended after them in the array
        /// passed to MapOf.
        /// </summary>
        private static Edn GetClientSendEvent(BaseEdnContents baseEdnContents, params Tuple<Edn, Edn>[] extraContents)
        {
            return Edn.MapOf(
                new[]
                {
                    Tuple.Create(EdnHelper.ParseKw("event/type"), baseEdnContents.eventType),
                    Tuple.Create(EdnHelper.ParseKw("event/message"), baseEdnContents.eventMsg),
                    Tuple.Create(EdnHelper.ParseKw("event/show"), baseEdnContents.showTime),
                    Tuple.Create(EdnHelper.ParseKw("event/interaction"), baseEdnContents.eventInteraction)
                }.Concat(extraContents).ToArray()
            );
        }

        /// <summary>
        /// This holds the four values that GetClientSendEvent always writes as :event/type,
        /// :event/message, :event/show and :event/interaction.
        /// </summary>
        private struct BaseEdnContents
        {
            public Edn eventType;
            public Edn eventMsg;
            public Edn showTime;
            public Edn eventInteraction;
        }

        /// <summary>
        /// This posts an action record through SendEvent directly, so it has no recipient and no
        /// expiration. The observable goes to ObservableHttp.ForceRun and nothing comes back to the
        /// caller. extraContents must not be an explicit null, because Concat needs a sequence.
        /// </summary>
        public static void UploadAction(Edn clientEventType, string statisticId,
            ServerEventButtonData button = null,
            params Tuple<Edn, Edn>[] extraContents)
        {
            var uploadContent = new List<Tuple<Edn, Edn>>()
            {
                Tuple.Create(Keyword.Type, clientEventType),
                Tuple.Create(Keyword.Event.StatisticId, Edn.NewEString(statisticId))
            };
            // When a button is given, only its title is sent, nested as :button/title under
            // :click/button.
            if (button != null)
            {
                uploadContent.Add(Tuple.Create(Keyword.Click.Button, Edn.MapOf(
                    Tuple.Create(EdnHelper.ParseKw("button/title"), Edn.NewEString(button.Title))
                )));
            }
            ObservableHttp.ForceRun(SendEvent(uploadContent.Concat(extraContents).ToArray()));
        }
    }

    /// <summary>
    /// This is the parsed reply from the collector. result is filled from the JSON field "result"
    /// and stays false if it is absent.
    /// </summary>
    public class SendEventResp
    {
        [CommField("result", null)]
        public bool result = default;

        public SendEventResp() { }
    }

    public static class Keyword
    {
        /// <summary>
        /// This strips colons and turns slashes into underscores; if ToString gives
        /// ":action/click", the result is "action_click".
        /// </summary>
        public static string ToSafeString(this Edn edn) => edn.ToString().Replace(":", "").Replace("/", "_");

        /// <summary>
        /// This keyword is built with a null namespace.
        /// </summary>
        public static readonly Edn Type = Edn.Kw(null, "type");

        public static class Event
        {
            private const string NameSpace = "event";
            /// <summary>
            /// Unlike its siblings, StatisticId is built by parsing a full keyword string rather
            /// than with Edn.Kw and NameSpace.
            /// </summary>
            public static readonly Edn StatisticId = EdnHelper.ParseKw("event/statistic-id");
            public static readonly Edn Form = Edn.Kw(NameSpace, "form");
        }

        /// <summary>
        /// Each keyword here is in the "action" namespace, for example :action/login, and is meant
        /// as a clientEventType value for UploadAction.
        /// </summary>
        public static class Action
        {
            private const string NameSpace = "action";
            public static readonly Edn ReceiveDirectEvent = Edn.Kw(NameSpace, "receive-direct-event");
            public static readonly Edn ShowDirectEvent = Edn.Kw(NameSpace, "show-direct-event");
            public static readonly Edn ClickDirectEvent = Edn.Kw(NameSpace, "click-direct-event");
            public static readonly Edn CloseDirectEvent = Edn.Kw(NameSpace, "close-direct-event");
            public static readonly Edn WaitToPlayEvent = Edn.Kw(NameSpace, "wait-to-play-event");
            public static readonly Edn MatchThreeEvent = Edn.Kw(NameSpace, "match-three-event");
            public static readonly Edn BigWin = Edn.Kw(NameSpace, "share-big-win");

            public static readonly Edn ScreenShot = Edn.Kw(NameSpace, "share-screen-shot");

            public static readonly Edn TransferProp = Edn.Kw(NameSpace, "share-transfer-prop");

            public static readonly Edn RedPacket = Edn.Kw(NameSpace, "share-red-packet");

            public static readonly Edn Record = Edn.Kw(NameSpace, "share-record");
            public static readonly Edn ShareHyperlinkCallback = Edn.Kw(NameSpace, "share-hyperlink-callback");
            public static readonly Edn ClickButton = Edn.Kw(NameSpace, "click-button");
            public static readonly Edn Login = Edn.Kw(NameSpace, "login");
            public static readonly Edn OutCard = Edn.Kw(NameSpace, "out-card");
            public static readonly Edn ScanLinkQRCode = Edn.Kw(NameSpace, "scan-link-qrcode");
            public static readonly Edn Click = Edn.Kw(NameSpace, "click");
            public static readonly Edn Show = Edn.Kw(NameSpace, "show");
            public static readonly Edn Id = Edn.Kw(NameSpace, "id");
            public static readonly Edn Exchange = Edn.Kw(NameSpace, "exchange");
            public static readonly Edn LongPress = Edn.Kw(NameSpace, "long-press");
            public static readonly Edn Pay = Edn.Kw(NameSpace, "pay");
            public static readonly Edn Submit = Edn.Kw(NameSpace, "submit");
            public static readonly Edn Share = Edn.Kw(NameSpace, "share");
            public static readonly Edn PropTransferToFriend = Edn.Kw(NameSpace, "prop-transfer-to-friend");
            public static readonly Edn VisitFriend = Edn.Kw(NameSpace, "visit-friend");
            public static readonly Edn InteractiveRequest = Edn.Kw(NameSpace, "interactive-request");
            public static readonly Edn InteractiveRespond = Edn.Kw(NameSpace, "interactive-respond");
            public static readonly Edn StatisticsEvent = Edn.Kw(NameSpace, "statistics");
            public static readonly Edn DeleteAccount = Edn.Kw(NameSpace, "delete-account");
            public static readonly Edn Report = Edn.Kw(NameSpace, "report");
            public static readonly Edn Rtc = Edn.Kw(NameSpace, "rtc");
            public static readonly Edn LaunchAppTask = Edn.Kw(NameSpace, "launch-app-task");
        }

        public static class Click
        {
            private const string NameSpace = "click";
            public static readonly Edn Button = Edn.Kw(NameSpace, "button");
        }

        /// <summary>
        /// These keywords use the literal namespace "delete-account" rather than a NameSpace
        /// constant.
        /// </summary>
        public static class DeleteAccount
        {
            public static readonly Edn Contact = Edn.Kw("delete-account", "contact");
            public static readonly Edn Reason = Edn.Kw("delete-account", "reason");
        }
    }

    public static class ExtendTaskDestination
    {
        /// <summary>
        /// Only the exact body string "appearance.body/from-hyperlink" triggers resolution. In that
        /// case a new PropertyAppearance takes its body from the destination's hyperlink and copies
        /// shell and level, leaving td.appearance unchanged. Any other body returns the stored
        /// appearance itself.
        /// </summary>
        public static PropertyAppearance GetAppearance(this TaskDestination td)
        {
            if (td.appearance.Body == "appearance.body/from-hyperlink")
            {
                return new PropertyAppearance()
                {
                    Body = Components.Prop.PropAppearance.GetApprFromHyperlink(td.hyperlink),
                    Shell = td.appearance.Shell,
                    Level = td.appearance.Level
                };
            }

            return td.appearance;
        }
    }
}
