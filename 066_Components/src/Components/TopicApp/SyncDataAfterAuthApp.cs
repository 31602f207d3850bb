/*
 * After authentication succeeds, ensures user info and the Clojure-side basic data are loaded
 * before publishing LoginSuccessTopic. OnAuthSuccess starts InitBasicData without awaiting it.
 * Unless a returning user is reconnecting after a game disconnect, it also syncs prop systems and
 * user info. InitBasicData requests basic data and polls design/basic-data-status until it reads
 * basic-data-ok. Each failure publishes an ExceptionTopic and triggers a retry, up to a limit from
 * ExceptionFormatter. When retries run out, it checks server status, shows a retry dialog and
 * publishes LoginFailureTopic.
 */
namespace Components.TopicApp
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Components.Browser;
    using Components.ExceptionTrack;
    using Components.Topic;
    using Components.Topic.ActionTopic;
    using Components.TopicModel;
    using ViewComponents.Async;
    using GameBase;
    using Nornerio.Bamboo.PubSub;
    using Nornerio.ClojureTool;
    using Nornerio.CoreData.Events.Extends;
    using Components.NetworkDiagnosis;
    using com.prideria.zalnora;
    using UnityEngine;
    using UnityEngine.Events;

    public class SyncDataAfterAuthApp : ATopicApp
    {
        /// <summary>
        /// False when UserData is null; true only when UserData reports all user info present.
        /// </summary>
        private static bool HasUserData => App.database.UserData?.IsUserInfoContainsAll ?? false;
        private static object CljBasicDataStatus =>
            App.CljSystem.Context.Get(Clj.Keyword("design", "basic-data-status"));

        private static bool IsCljBasicDataStatusOk(object status)
        {
            // Only a Clojure keyword named basic-data-ok counts as success; null means still
            // loading, and any other non-null value is treated by InitBasicData as an error map.
            return status is clojure.lang.Keyword { Name: "basic-data-ok" };
        }

        /// <summary>
        /// force true is used for the timeout recovery and for the re-sync in OnAuthSuccess; the
        /// normal start passes false.
        /// </summary>
        private static void InitCljBasicData(bool force)
        {
            App.CljSystem.Dispatch(Clj.Map(
                Clj.Keyword("event-id"), Clj.Keyword("event-id", "init-basic-data"),
                Clj.Keyword("force"), force));
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<AuthSuccessTopic>(OnAuthSuccess);
        }

        private void OnAuthSuccess(AuthSuccessTopic topic)
        {
            var isDisconnectFromGame = DatabaseUpdater.ConsumeIsDisconnectFromGame();

            if (topic.IsAppFirstLogin)
            {
                GA.Report(GADesigns.FirstLoginEntrance);
            }

            // Runs synchronously up to its first await, so the non-forced basic-data request is
            // dispatched before the checks below; its failures are handled inside InitBasicData.
            _ = InitBasicData(topic);
            // Extra syncs run on a user's first login or when this auth did not follow a game
            // disconnect; a reconnect by a returning user skips them.
            if (topic.IsUserFirstLogin || !isDisconnectFromGame)
            {
                DatabaseUpdater.SyncPropSystems();
                if (HasUserData)
                {
                    DatabaseUpdater.SyncUserInfoAsync();
                }

                // A forced reload is dispatched only when the status already reads ok at this
                // point, re-requesting data that is already loaded.
                if (IsCljBasicDataStatusOk(CljBasicDataStatus))
                {
                    InitCljBasicData(true);
                }
            }
        }

        async Task InitBasicData(AuthSuccessTopic topic, int alreadyTryTimes = 0)
        {
            try
            {
                InitCljBasicData(false);
                if (!HasUserData)
                {
                    // Waiting overlays appear only on a user's first login, and the same condition
                    // guards every ClearInstance, so an overlay is never left open by a later
                    // login.
                    if (topic.IsUserFirstLogin)
                    {
                        Waiting.CreateInstance("正在获取玩家数据……");
                    }

                    await DatabaseUpdater.SyncUserInfoAsync();
                }

                if (topic.IsUserFirstLogin)
                {
                    Waiting.CreateInstance("正在获取基础数据……");
                }

                var start = DateTime.Now;
                var isDoTimeoutRecovery = false;

                // Polls about every 0.01 s. If the status stays null, the one forced reload is
                // dispatched at just over 10 s, polling continues, and just over 15 s from start
                // the loop throws.
                while (true)
                {
                    var status = CljBasicDataStatus;
                    if (IsCljBasicDataStatusOk(status))
                    {
                        break;
                    }

                    // A non-null status that is not ok is a failure. The raw-exception entry is
                    // thrown if it is an Exception; otherwise a new exception carries the
                    // error-tip string or a fixed message.
                    if (status != null)
                    {
                        throw Nornerio.ClojureTool.ClojureObjectConverter.Get(status, Nornerio.ClojureTool.Clj.Keyword("raw-exception"))
                              as Exception ??
                              new Exception(
                                  Nornerio.ClojureTool.ClojureObjectConverter
                                      .CastString(status.Get(Nornerio.ClojureTool.Clj.Keyword("error-tip")))
                                  ?? "No valid error tip");
                    }

                    var costTime = DateTime.Now - start;
                    if (!isDoTimeoutRecovery && costTime.TotalSeconds > 10)
                    {
                        isDoTimeoutRecovery = true;
                        InitCljBasicData(true);
                    }
                    else if (costTime.TotalSeconds > 15)
                    {
                        throw new Exception($"同步过程异常 {status}");
                    }

                    await new WaitForSeconds(0.01f);
                }

                if (topic.IsUserFirstLogin)
                {
                    Waiting.ClearInstance();
                }

                // Reached only after the ok status; ReportApp's login handler subscribes to this
                // topic.
                PublishTopic(new LoginSuccessTopic(topic.OldUsername, topic.NewUsername));
            }
            catch (Exception exception)
            {
                if (topic.IsUserFirstLogin)
                {
                    Waiting.ClearInstance();
                }

                // The first failure is reported as SyncBasicData and every later one as
                // SyncBasicDataRetry; ReportApp forwards both sources to GA.
                var source = alreadyTryTimes == 0
                    ? ExceptionTopic.Source.SyncBasicData
                    : ExceptionTopic.Source.SyncBasicDataRetry;
                PublishTopic(new ExceptionTopic(source, exception));

                // If MaxRetryTimes returns 2, attempts 0, 1 and 2 run automatically, since 2 < 2
                // fails, and only attempt 2's failure reaches the dialog path. Retries start at
                // once and are not awaited.
                if (alreadyTryTimes < ExceptionFormatter.MaxRetryTimes(exception))
                {
                    _ = InitBasicData(topic, alreadyTryTimes + 1);
                }
                else
                {
                    var serverStatus =
                        await ServerStatusUpdater.GetServerStatusData();
                    // When the server status handler reports that it handled the status, login
                    // fails without showing the sync dialog.
                    if (ServerStatusUpdater.HandleServerStatus(serverStatus))
                    {
                        PublishTopic(new LoginFailureTopic());
                        return;
                    }

                    var msg = "抱歉，数据同步失败，需要重试。\n" + exception.ToUserFriendlyString(true);
                    if (ExceptionFormatter.IsNetworkError(exception))
                    {
                        // Network errors offer Retry, which restarts with the count at zero, or
                        // network diagnosis tagged with the user name. The diagnosis handler
                        // restarts the sync after the report.
                        ConfirmationBox.ShowMessage(msg, (bool retry, object _) =>
                        {
                            if (retry)
                            {
                                _ = InitBasicData(topic);
                            }
                            else
                            {
                                App.Topics.Publish(new NetworkDiagnoseTopic()
                                                   {
                                                       Background = false,
                                                       RunNew = true,
                                                       Tasks = new DiagnoseTask[]
                                                                   {
                                                                       Services.User.ToDiagnoseTask(DiagnoseType.TraceRoute | DiagnoseType.TcpConnect)
                                                                   },
                                                       Handler = report =>
                                                                 {
                                                                     _ = InitBasicData(topic);
                                                                 },
                                                       AdditionInfos = new (string, string)[]
                                                                           {
                                                                               ("user/name", topic.NewUsername)
                                                                           }
                                                   });

                                GA.Report(GADesigns.DiagnoseStart, "SyncDataAfterAuth");
                            }
                        }, ConfirmationBoxButtons.YesNo, "重试", "网络诊断");
                    }
                    else
                    {
                        // Non-network errors get only a Yes button, whose callback restarts the
                        // sync from a count of zero.
                        ConfirmationBox.ShowMessage(msg, (_, __) => { InitBasicData(topic); }, ConfirmationBoxButtons.Yes);
                    }

                    // Always written to the text log; sent to the debug log as well unless
                    // ExceptionFormatter handles it as external.
                    var additionInfo =
                        $"登录成功，但后续处理流程发生异常！User:{topic.NewUsername}, Exception：{exception}";
                    TextLog.writeLine(TLogType.ltException, additionInfo);
                    if (!ExceptionFormatter.HandledAsExternalException(exception, "SyncDataAfterAuth"))
                    {
                        DebugWrapper.LogExceptionWithExtraMessage(exception,
                            $"登录认证成功，但后续处理流程发生异常！User:{topic.NewUsername}");
                    }

                    // Published right after the dialog is shown, without waiting for the user's
                    // answer, so any retry from the dialog runs after login failure was announced.
                    PublishTopic(new LoginFailureTopic());
                }
            }
        }
    }
}
