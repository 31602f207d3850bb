/*
 * Forwards analytics topics from the pub-sub bus to the server event endpoint, and some of them to
 * GA reports. SubscribeTopic wires each topic type to a handler. Most handlers turn the topic into
 * EDN key/value tuples and start ClientSendEventComm.SendEvent through ObservableHttp.ForceRun
 * without waiting on the result. Launch-app-task events that arrive before a login user name is
 * known are held in _eventQueue. The login-success handler drains that queue before it sends any
 * first-login payload. BuildContext is a static helper that gives a Clojure-side map a function
 * producing client and device info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static Common.GameConfig;
using Components.Extend;
using Components.QRCodeScan;
using Components.ServerEvent;
using Components.Share;
using Components.Topic;
using Components.Topic.ActionTopic;
using Components.TopicModel;
using Components.Update;
using GameBase;
using GameBase.Http;
using Nornerio.Bamboo;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern.Extends;
using UnityEngine;
using Components.SystemWrapper;
using Components.Utils;

using System.Security.Cryptography;
using Nornerio.ResourceManager;
using Random = System.Random;
using Components.TopicApp.Data;
using Nornerio.CoreData.User;
using NetUtilities;
using Components.Browser;
using Components.ExceptionTrack;
using Nornerio.CoreData.Events.Extends;
using Zalnotia;

namespace Components.TopicApp
{
    public class ReportApp : ATopicApp
    {
        /// <summary>
        /// Holds launch-app-task events captured while LoginUser.userName was null; each entry is
        /// one event's complete key/value array. Only ReportLoginAndDeviceInfo empties it, in
        /// arrival order, and nothing caps its size, so events accumulate until a login succeeds.
        /// </summary>
        private Queue<Tuple<Edn, Edn>[]> _eventQueue = new Queue<Tuple<Edn, Edn>[]>();

        /// <summary>
        /// Subscriptions are produced lazily by the iterator, so none exists until the caller
        /// enumerates the sequence; each yielded handle is what the caller disposes to unsubscribe.
        /// </summary>
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<LoginSuccessTopic>(ReportLoginAndDeviceInfo);
            yield return topics.Subscribe<ActionClickTopic>(ReportClickEvent);
            yield return topics.Subscribe<ActionShowTopic>(ReportShowEvent);
            yield return topics.Subscribe<ActionPayTopic>(ReportPayEvent);
            yield return topics.Subscribe<ExceptionTopic>(ReportException);
            yield return topics.Subscribe<SceneChangeTopic>(ReportPCUpdatePermission);
            yield return topics.Subscribe<SceneChangedTopic>(ReportSceneChangedEvent);
            yield return topics.Subscribe<ActionStatisticsEventTopic>(ReportStatisticsEvent);
            yield return topics.Subscribe<ActionReportTopic>(ReportEvent);
            yield return topics.Subscribe<ActionRtcTopic>(ReportRtcEvent);
            yield return topics.Subscribe<ActionLaunchAppTaskTopic>(ReportLaunchAppTaskEvent);

        }

        private void ReportLaunchAppTaskEvent(ActionLaunchAppTaskTopic topic)
        {
            // Tests LoginUser.userName, not CurrentUsername as the scene handler does; a null name
            // defers the event instead of dropping it.
            if (App.database.LoginUser.userName != null)
            {
                ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(topic.ToEdnKeyValues().ToArray()));
            }
            else
            {
                // The array is built now, so a queued event carries the topic's values as they
                // were when it arrived, not at flush time.
                _eventQueue.Enqueue(topic.ToEdnKeyValues().ToArray());
            }
        }

        private void ReportException(ExceptionTopic topic)
        {
            // Net and Unity exceptions are reported unless they are one of three auth failures,
            // the six listed sync and HTTP sources are always reported, and any other source
            // returns through the default branch without a report.
            switch (topic.ExceptionSource)
            {
                case ExceptionTopic.Source.Net:
                case ExceptionTopic.Source.Unity:
                    // AuthFailedException with an invalid client token, bad username or password,
                    // or invalid account status returns without a GA report; any other auth
                    // failure reason falls through and is reported.
                    if (topic.RawException is Nornerio.Protocol.API.Auth.AuthFailedException e)
                        switch (e.Error)
                        {
                            case Nornerio.Protocol.API.Auth.ErrorReason.InvalidClientToken:
                            case Nornerio.Protocol.API.Auth.ErrorReason.InvalidUsernameOrPassword:
                            case Nornerio.Protocol.API.Auth.ErrorReason.InvalidAccountStatus:
                                return;
                        }

                    break;
                case ExceptionTopic.Source.SyncBasicData:
                case ExceptionTopic.Source.SyncBasicDataRetry:
                case ExceptionTopic.Source.BestHttpInternal:
                case ExceptionTopic.Source.BestHttpRequestFinishOk:
                case ExceptionTopic.Source.BestHttpRequestFinishFailedStatusCodeNot200:
                case ExceptionTopic.Source.BestHttpRequestAborted:
                    break;
                default:
                    return;
            }

            // Sends a category, the source name, the full exception type name, a subtype name from
            // ExceptionFormatter and optional extra info; RawException must be non-null for every
            // topic that reaches this call.
            GA.Report(
                "Exception",
                topic.ExceptionSource.ToString(),
                topic.RawException.GetType().ToString(),
                ExceptionFormatter.GetSubTypeNameToReport(topic.RawException),
                topic.ExtraInfo?.ToString()
            );
        }

        private void ReportShowEvent(ActionShowTopic topic)
        {
            // Show and click events go both to the server and to GA, with the show or click id as
            // the GA label.
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(topic.ToEdnKeyValues().ToArray()));
            GA.Report("Report", topic.ShowId.ToString());
        }

        private void ReportSceneChangedEvent(SceneChangedTopic topic)
        {
            // Nothing is sent when no user is current; unlike launch-app-task events, scene
            // changes are not queued for later.
            if (App.database.CurrentUsername == null) return;
            // The payload is built by hand: type action/scene-changed, the current user name, and
            // the from and to scenes as strings.
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(
                new Tuple<Edn, Edn>(Edn.Kw(null, "type"), Edn.Kw("action", "scene-changed")),
                new Tuple<Edn, Edn>(Edn.Kw("user", "name"), Edn.NewEString(App.database.CurrentUsername)),
                new Tuple<Edn, Edn>(Edn.Kw("scene", "from"), Edn.NewEString(topic.From.ToString())),
                new Tuple<Edn, Edn>(Edn.Kw("scene", "to"), Edn.NewEString(topic.To.ToString()))
            ));
        }
        
        private void ReportClickEvent(ActionClickTopic topic)
        {
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(topic.ToEdnKeyValues().ToArray()));
            GA.Report("Report", topic.ClickId.ToString());
        }

        /// <summary>
        /// Pay, report, RTC and statistics topics are passed to the server unchanged, with no GA
        /// report and no login check.
        /// </summary>
        private void ReportPayEvent(ActionPayTopic topic)
        {
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(topic.ToEdnKeyValues().ToArray()));
        }

        private void ReportEvent(ActionReportTopic topic)
        {
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(topic.ToEdnKeyValues().ToArray()));
        }
        
        private void ReportRtcEvent(ActionRtcTopic topic)
        {
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(topic.ToEdnKeyValues().ToArray()));
        }

        /// <summary>
        /// The map's single key holds a function, so client info is read each time that function is
        /// called, not when the context is built. Any exception while reading config or device info
        /// is logged, and the function returns null instead of throwing.
        /// </summary>
        public static object BuildContext()
        {
            return Clj.Map(
                Clj.Keyword("f-client-info-for-field"), Clj.Fn(
                    () =>
                    {
                        try
                        {
                            var appConfig = App.database.gameConfig.App;
                            var deviceInfo = App.database.deviceInfo;
                            // Keys are namespaced client/ and device/ keywords; the app type and
                            // delivery channel enums are converted with ToKeyword.
                            return Clj.Map(
                                Clj.Keyword("client", "version"), Configs.AppVersion,
                                Clj.Keyword("client", "app-type"), appConfig.AppType.ToKeyword(),
                                Clj.Keyword("client", "delivery-channel"), appConfig.AppDeliveryChannel.ToKeyword(),

                                Clj.Keyword("device", "total-memory-mb"), deviceInfo.TotalMemoryMb,
                                Clj.Keyword("device", "total-graphic-memory-mb"), deviceInfo.TotalGraphicMemoryMb
                            );
                        }
                        catch (Exception e)
                        {
                            DebugWrapper.LogExceptionWithExtraMessage(e, "client-info-for-field");
                            return null;
                        }
                    }
                ));
        }

        private void ReportLoginAndDeviceInfo(LoginSuccessTopic topic)
        {
            // Queued launch-app-task events are flushed on every login success, including later
            // logins, so none remain once a user is known.
            while (_eventQueue.TryDequeue(out var kvs))
            {
                ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(kvs));
            }

            // Login and device info go out only on a user's first login; the queue flush above
            // still runs on other logins.
            if (!topic.IsUserFirstLogin)
                return;
            
            // LoginType is SwitchUser when the topic reports a changed user, otherwise
            // DefaultUser.
            var kvPaires = new List<Tuple<Edn, Edn>>(new LoginActionData
            {
                Username = topic.NewUsername,
                LoginType = topic.IsUserChanged ? LoginUserType.SwitchUser : LoginUserType.DefaultUser,
                NetworkType = SystemAPI.GetNetworkType(),
            }.ToEdnKeyValues());

            // Client and device blocks each sit in their own try, so a failure in one is logged
            // and the event still goes out with the parts that succeeded, at least the login data.
            try
            {
                kvPaires.AddRange(new ClientData
                {
                    Version = Configs.AppVersion,
                    AppType = Database.gameConfig.App.AppType,
                    AppDeliveryChannel = Database.gameConfig.App.AppDeliveryChannel,
                    GameChannel = App.gameArchive.GameChannelInfo,
                }.ToEdnKeyValues());
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, "ClientData build error");
            }

            try
            {
                kvPaires.AddRange(Database.deviceInfo.ToEdnKeyValues());
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, "DeviceInfo build error");
            }

            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(kvPaires.ToArray()));
        }
        
        private void ReportPCUpdatePermission(SceneChangeTopic topic)
        {
            // Acts only when leaving the application entry scene, and then only on Windows builds
            // outside the editor, reporting whether the update check found write permission.
            if (topic.From != SceneType.ApplicationEntryScenes)
                return;
            if (!FeatureConfig.IsInEditor && FeatureConfig.IsWindows)
            {
                GAImportUpdate.Permission(App.VersionUpdate.CheckWritePermission());
            }
        }

        private void ReportStatisticsEvent(ActionStatisticsEventTopic topic)
        {
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(topic.ToEdnKeyValues().ToArray()));
        }
    }
}
