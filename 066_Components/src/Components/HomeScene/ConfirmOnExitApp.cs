/*
 * Builds the home scene: Init marks the current scene as Home, may start a version check, wires
 * the login and password-reset controllers, subscribes to app topics, then pushes the home view
 * models. HomeSceneController owns one CompositeDisposable. It collects every subscription made in
 * Init, including the one returned by TaskPoolCtrler.Subscribe, and releases them all in Dispose.
 * After login success or app resume, TaskPoolCtrler runs the shared TaskPool under the "home" key
 * and routes each task by its model string to a handler coroutine. Those coroutines yield
 * TaskPool.Status values, and the prop handler keeps yielding Running until its asynchronous
 * server calls mark it Done.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using Common;
using ViewComponents.Async;
using Nornerio.ClojureTool;
using Components.Extend;

namespace Components.HomeScene
{
    using Components.GameEntrance;
    /// <summary>
    /// Home scene controller: view changes go through the inherited PushToView, and every
    /// subscription made in Init stays in disposables until Dispose.
    /// </summary>
    public class HomeSceneController : QueuedModelingViewController
    {
        /// <summary>
        /// Created in Init with the global scene's GameRecordCtrler, which it needs for replay
        /// tasks; its topic subscriptions are added to disposables.
        /// </summary>
        private TaskPoolCtrler _taskPoolCtrler;
        /// <summary>
        /// Created in Init together with loginCtrler; the two hold references to each other, and
        /// both are assigned before InitHomeViews runs.
        /// </summary>
        public Components.ResetPassword.ResetPasswrodCtrler ResetPasswrodCtrler;
        public Components.Login.LoginCtrler loginCtrler;
        /// <summary>
        /// Collects every subscription made in Init; Dispose disposes it and sets it to null, so
        /// nothing can be added after that.
        /// </summary>
        private UniRx.CompositeDisposable disposables = new UniRx.CompositeDisposable();

        public HomeSceneController(Nornerio.Bamboo.PubSub.PubSub pubSub) : base(pubSub)
        {
        }

        /// <summary>
        /// Looked up on every access through GetOrCreateSceneController, so the global controller
        /// exists when Init uses it; the as cast gives null if the hub returns another type.
        /// </summary>
        private Components.GlobalScene.GlobalSceneController globalScene
        {
            get { return App.controllerHub.GetOrCreateSceneController(SceneType.GlobalDefault) as Components.GlobalScene.GlobalSceneController; }
        }

        public override void Init()
        {
            // Recorded first, so the scene data says Home before any view is pushed.
            App.dataUpdater.UpdateNowSceneData(new Components.DataCenter.UserScene()
            {
                SceneType = SceneType.Home
            });
            // A failing version check is logged and swallowed, so it cannot stop the rest of the
            // home setup.
            try
            {
                Components.Update.UpdateController updateController = App.VersionUpdate;
                // The check runs only when checking at launch is enabled and the user has not
                // cancelled an update.
                if (updateController.IsCheckWhenLaunch && !updateController.IsUserCancel)
                {
                    App.VersionUpdate.Check(false, true, false);
                }
            } catch (Exception e) {
                DebugWrapper.LogExceptionWithExtraMessage(e, "VersionUpdate.Check error");
            }
            globalScene.DailySignController.RefreshView();
            _taskPoolCtrler = new TaskPoolCtrler(globalScene.GameRecordCtrler);
            _taskPoolCtrler.Subscribe(App.Topics).AddTo(disposables);
            Components.Prop.PropEventNotification.Subscribe(App.Topics).AddTo(disposables);
            //充忘记密码初始化
            ResetPasswrodCtrler = new Components.ResetPassword.ResetPasswrodCtrler()
            {
                parent = this
            };
            // loginCtrler gets the reset controller when it is constructed; the back reference is
            // set on the next statement and closes the cycle.
            loginCtrler = new Components.Login.LoginCtrler() {
                parent = this,
                resetPasswrodCtrler = ResetPasswrodCtrler
            };
            ResetPasswrodCtrler.loginCtrler = loginCtrler;
            // When a scene other than Home loads, the temporary entrance hiding flag is cleared;
            // see OnSceneLoad.
            SceneLoader.Instance.OnSceneLoad.Subscribe(OnSceneLoad).AddTo(disposables);
            // Each login success re-runs the same view refresh that InitHomeViews does at startup.
            App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(_ => RefreshViewsWhenInitAndLogin())
                .AddTo(disposables);
             // A login-success event from the Clj system refreshes only the entrance bar.
             App.CljSystem.ListenEvent(Clj.Keyword("event-id", "login-success"), (_, data) =>
                 {
                     Components.common.EntranceBarView.Refresh();
                 })
                 .AddTo(disposables);
             // Runs last because it calls loginCtrler and relies on the subscriptions made above.
             InitHomeViews();
        }

        private void InitHomeViews()
        {
            // The entrance scene wakes up before the login check and before any view is pushed.
            AppController.Instance.EntranceSceneAwake();
            loginCtrler.HandleUserLogin();

            PushToView(new Home3D.SwitchUserButtonView.Model()
            {
                onClick = OnSwitchUserBtnClick
            });
            PushToView(new Home3D.QuitAppButtonView.Model()
            {
                onClick = () =>
                {
                    // The click is published as an action topic and reported before the dialog
                    // opens, so it is counted even if the user cancels.
                    App.Topics.Publish(Components.DataCenter.ExtendGlobalDataCenter.BuildActionClickTopic(App.database, Components.Topic.ActionTopic.ClickId.ClickExitApp)).Ignore();
                    GA.Report(GADesigns.HomeTopbarExit);
                    try
                    {
                        var taskCount = globalScene.taskListCtrler.TaskCount;
                        var isQueue = GameEntranceCtrler.IsInGlobalQueue;
                        var isTask = taskCount > 0;
                        // The queue state wins over pending tasks. Queued with 3 tasks gives the
                        // queue warning and the tag exitWithQueue; not queued with 0 tasks gives
                        // the plain confirmation and exitWithoutTask.
                        var message = isQueue 
                            ? "您还在等待游戏开局中，真的要退出吗?" 
                            : isTask ? "您还有任务等待完成，真的要退出吗?" : "确定要退出游戏吗?";
                        var tag = isQueue 
                            ? "exitWithQueue" 
                            : isTask ? "exitWithTask" : "exitWithoutTask";
                        ConfirmationBox.ShowMessage(message, async (yes, obj) =>
                        {
                            // The chosen tag is reported together with the user's yes or no
                            // answer.
                            GA.Report("tab", tag, yes ? "yes" : "no");
                            if (yes)
                            {
                                // On yes, the queue is cancelled once a second until the entrance
                                // controller no longer reports it, and only then does the app
                                // quit.
                                while (GameEntranceCtrler.IsInGlobalQueue)
                                {
                                    GameEntranceCtrler.CancelQueue("ExitApp");
                                    await new WaitForSeconds(1);
                                }
                                AppController.Instance.genericQuit();
                            }
                        }, ConfirmationBoxButtons.YesNo, "退出游戏", "取消", null, true, ButtonLayoutType.OKButtonOnLeft);
                    }
                    catch (Exception e)
                    {
                        // If building the dialog throws, the error is logged and the app quits
                        // without asking.
                        DebugWrapper.LogException(new Exception("点击退出app按钮逻辑处理异常！", e));
                        AppController.Instance.genericQuit();
                    }
                }
            });
            // Views report entrance visibility through this delegate: hiding sets
            // NeedTempHideEntranceUI to true and showing clears it.
            PushToView(new Home3D.EntranceVisibilityDelegateModel()
            {
                SetEntranceVisibilityDelegate = active =>
                {
                    App.database.NeedTempHideEntranceUI = !active;
                }
            });
            PushToView(new Home3D.Home3DShowHideView.Model
            {
                inHome3D = true
            });
            PushToView(globalScene.ShareScreenShotCtrler.CreateBtnModel());
            // Shared with the login success handler, so the same views are reset after every
            // login.
            RefreshViewsWhenInitAndLogin();
            // Whether the top bar shows customer service comes from the app delivery config.
            var showCustomerService = App.database.gameConfig.App.AppDeliveryConfig.ShowCustomerService;
            PushToView(new Home2.TopBar.Model
            {
                ShowCustomerService = showCustomerService
            });
            App.AudioManager.PlayBGM();
        }

        /// <summary>
        /// Resets the home views: marks the player as entered home, gives the global camera the
        /// Home3D preset, enables the UI camera, clears the game set and room info views, shows the
        /// room table and refreshes the entrance bar.
        /// </summary>
        private void RefreshViewsWhenInitAndLogin()
        {
            PushToView(Home2.HomePlayerEnterRoomView.Model.EnteredHome);
            Components.Cam.Obsolete.CameraManagerObsolete.RequireGlobalCamera(Components.Cam.CameraManager.FindInstance,
                Components.Cam.CameraPresetHelper.Home3D);
            Components.Cam.CameraManager.FindInstance.UICamera.enabled = true;
            PushToView(new Components.Table.Scripts.GameSetView.Model {ClearShow = true});
            PushToView(new Common.RoomInfoViewModel {isReset = true}); 
            PushToView(Components.Table.Scripts.RoomTableView.Model.Show);
            Components.common.EntranceBarView.Refresh();            
        }

        private void OnSwitchUserBtnClick()
        {
            // Reported before the check, so clicks that are ignored are counted too.
            GA.Report(GADesigns.HomeTopbarSwitchUser);
            var validLoginTypes = Common.GameConfig.Instance().App.AppDeliveryConfig.ValidLoginTypes;
            // Switching is pointless when exactly one login type is allowed and it is not Visitor,
            // so a single non-Visitor type returns early; Visitor alone, or two types, opens the
            // login panel.
            if (validLoginTypes.Length == 1 && validLoginTypes[0] != Common.LoginType.Visitor)
            {
                return;
            }
            
            loginCtrler.ShowLogin();
        }

        public override void Dispose()
        {
            // The base class is disposed first; then every subscription from Init ends, including
            // those of TaskPoolCtrler.
            base.Dispose();
            disposables.Dispose();
            disposables = null;
        }

        private void OnSceneLoad(SceneType to)
        {
            // Any other scene clears the temporary hide flag, so entrance UI hidden through the
            // visibility delegate does not stay hidden there.
            if (to != SceneType.Home)
            {
                App.database.NeedTempHideEntranceUI = false;
            }
        }
    }

    /// <summary>
    /// Runs deferred tasks from the shared TaskPool. Each task is a model, cmd and parms triple
    /// that is routed to a coroutine returning TaskPool.Status.
    /// </summary>
    public class TaskPoolCtrler
    {
        private readonly GameRecordCtrler _gameRecordCtrler;
        /// <summary>
        /// Static, so every instance shares it; the shown code only ever sets it to true, so once
        /// any login succeeds, later resumes run the home tasks.
        /// </summary>
        private static bool loginSucc = false;

        /// <summary>
        /// Read fresh on each access; it is compared with a gift's owner to tell why claiming
        /// failed.
        /// </summary>
        private GameBase.TLoginInfo userLoginInfo
        {
            get { return AppController.Instance.getUserLoginInfo(); }
        }

        /// <summary>
        /// Uses GetSceneController, not GetOrCreateSceneController as the home controller does; the
        /// as cast gives null for another controller type.
        /// </summary>
        private Components.GlobalScene.GlobalSceneController globalScene
        {
            get { return App.controllerHub.GetSceneController(SceneType.GlobalDefault) as Components.GlobalScene.GlobalSceneController; }
        }
        
        /// <summary>
        /// Key passed to the DES decryption when a hyperlink parameter does not parse as plain
        /// JSON.
        /// </summary>
        private string _base64key = "YOUR_HYPERLINK_KEY";

        public TaskPoolCtrler(GameRecordCtrler gameRecordCtrler)
        {
            _gameRecordCtrler = gameRecordCtrler;
        }

        /// <summary>
        /// Returns one disposable covering both subscriptions; the caller owns it and must dispose
        /// it to stop the handlers.
        /// </summary>
        public IDisposable Subscribe(Nornerio.Bamboo.PubSub.PubSub topics)
        {
            var disposables = new UniRx.CompositeDisposable();
            topics.Subscribe<Components.Topic.AppResumeTopic>(OnResume)
                .AddTo(disposables);
            topics.Subscribe<Components.Topic.LoginSuccessTopic>(OnLoginSuccess)
                .AddTo(disposables);
            return disposables;
        }

        private void OnLoginSuccess(Components.Topic.LoginSuccessTopic topic)
        {
            loginSucc = true;
            // Launch parameters are handled only on the app's first login, before the home tasks
            // run.
            if (topic.IsAppFirstLogin)
            {
                App.appController.HandleLaunchParms();
            }
            Common.TaskPool.Instance.Run("home", HandleTask);
        }

        private void OnResume(Components.Topic.AppResumeTopic topic)
        {
            // Tasks rerun only on an actual resume, and only after a login has succeeded in this
            // process.
            if (topic.IsResume && loginSucc)
            {
                Common.TaskPool.Instance.Run("home", HandleTask);
            }
        }

        /// <summary>
        /// Each handler receives cmd and parms unchanged; for example, model prop with cmd gain and
        /// parms p1 runs HandleGameProp to accept prop p1. A model that matches no case returns
        /// null.
        /// </summary>
        private System.Collections.Generic.IEnumerator<Common.TaskPool.Status> HandleTask(string model, string cmd, string parms)
        {
            System.Collections.Generic.IEnumerator<Common.TaskPool.Status> status = null;
            switch (model)
            {
                case "replay":
                    status = _gameRecordCtrler.HandleReplay(cmd, parms);
                    break;
                case "lottery":
                    status = HandleLottery(cmd, parms);
                    break;
                case "prop":
                    status = HandleGameProp(cmd, parms);
                    break;
                case "seed":
                    status = HandleSeed(cmd, parms);
                    break;
                case "hyperlink":
                    status = HandleHyperlink(cmd, parms);
                    break;
                case "report":
                    status = HandleReport(cmd, parms);
                    break;
            }

            return status;
        }

        private System.Collections.Generic.IEnumerator<Common.TaskPool.Status> HandleLottery(string cmd, string parms)
        {
            // Finishes at once and does nothing with cmd or parms.
            yield return Common.TaskPool.Status.Done;
        }

        public System.Collections.Generic.IEnumerator<Common.TaskPool.Status> HandleGameProp(string cmd, string parms)
        {
            // For gain, parms is the prop id. The prop is synced, then accepted, and the result is
            // shown; the loop below yields Running each step until a callback sets Done.
            var status = Common.TaskPool.Status.Running;
            if (cmd == "gain")
            {
                var propId = parms;
                App.dataUpdater.SyncProp(propId)
                    .Subscribe(prePropInfo =>
                        {
                            // A null sync result means there is nothing to accept, and the task
                            // ends.
                            if (prePropInfo != null)
                            {
                                App.dataUpdater.AcceptProp(propId)
                                    .Subscribe(resp =>
                                        {
                                            // Any response ends the task, even a null one. An
                                            // expired prop shows the expiry message; otherwise the
                                            // success message appears, and answering yes refreshes
                                            // the fast prop package.
                                            status = Common.TaskPool.Status.Done;

                                            if (resp != null)
                                            {
                                                if (resp.status == Nornerio.CoreData.Prop.PropertyStatus.expired)
                                                {
                                                    Components.Prop.GAImportProp.AcceptPropFinish(propId, false);
                                                    ConfirmationBox.ShowMessage(string.Format(
                                                        "噢！非常遗憾！<color=yellow>“{0}”</color>转赠的<color=yellow>{1}</color>已经过期.",
                                                        prePropInfo.owner.userName,
                                                        resp.name), null, ConfirmationBoxButtons.Yes);
                                                }
                                                else
                                                {
                                                    Components.Prop.GAImportProp.AcceptPropFinish(propId, true);
                                                    ConfirmationBox.ShowMessage(string.Format(
                                                        "您获得<color=yellow>“{0}”</color>送您的<color=yellow>{1}</color>, 已经放入您的道具包.",
                                                        prePropInfo.owner.userName,
                                                        resp.name), (yes, obj) =>
                                                        {
                                                            if (yes)
                                                            {
                                                                globalScene.packageCtrler.RefreshFastPropPackage(propId);
                                                            }
                                                        }, ConfirmationBoxButtons.Yes);
                                                }
                                            }
                                        }, (err1) =>
                                        {
                                            // A server error response is shown with its message;
                                            // any other error triggers a second sync to explain
                                            // the failure.
                                            if (err1 is Nornerio.Protocol.ResponseProtocol.ErrorRespException)
                                            {
                                                var errorResp = err1 as Nornerio.Protocol.ResponseProtocol.ErrorRespException;
                                                Components.Prop.GAImportProp.AcceptPropFinish(propId, false);
                                                MessageBox.BadServerRespTips(errorResp.Message);
                                                status = Common.TaskPool.Status.Done;
                                            }
                                            else
                                            {
                                                Components.Prop.GAImportProp.AcceptPropFinish(propId, false);
                                                App.dataUpdater.SyncProp(propId)
                                                    .Subscribe(lastPropInfo =>
                                                    {
                                                        status = Common.TaskPool.Status.Done;
                                                        // The fresh owner explains the failure: if the
                                                        // current user owns it, they tried to claim their
                                                        // own gift; otherwise someone else already took it.
                                                        if (lastPropInfo != null)
                                                        {
                                                            if (lastPropInfo.owner.userName == userLoginInfo.userName)
                                                            {
                                                                ConfirmationBox.ShowMessage(string.Format("很抱歉！不能领取自己的赠送道具"), null, ConfirmationBoxButtons.Yes);
                                                            }
                                                            else if(lastPropInfo.owner.userName != userLoginInfo.userName)
                                                            {
                                                                ConfirmationBox.ShowMessage(string.Format(
                                                                        "<color=yellow>“{0}”</color>已经被</color>“{1}”</color>领走了",
                                                                        lastPropInfo.name, lastPropInfo.owner.userName)
                                                                    , null, ConfirmationBoxButtons.Yes);
                                                            }
                                                        }
                                                    }, err2 =>
                                                    {
                                                        status = Common.TaskPool.Status.Done;
                                                        LogError(err2);
                                                    });
                                                status = Common.TaskPool.Status.Done;
                                                LogError(err1);
                                            }
                                        });
                            }
                            else
                            {
                                status = Common.TaskPool.Status.Done;
                            }
                        },
                        err =>
                        {
                            Components.Prop.GAImportProp.AcceptPropFinish(propId, false);
                            status = Common.TaskPool.Status.Done;
                            LogError(err);
                        });
                // The callbacks may run during Subscribe itself; then status is already Done and
                // the loop is skipped.
                while (status == Common.TaskPool.Status.Running)
                {
                    yield return status;
                }
            }

            yield return status;
        }

        public System.Collections.Generic.IEnumerator<Common.TaskPool.Status> HandleSeed(string cmd, string parms)
        {
            if (cmd == "buy")
            {
                // For buy, parms is the seed id, opened as a seed hyperlink; the open is not
                // awaited, and the task ends right away.
                var seedId = parms;
                App.openerHub.OpenAsync(new Nornerio.CoreData.Hyperlink.Extends.Types.SeedHyperlink
                {
                    seedId = seedId
                });
            }

            yield return Common.TaskPool.Status.Done;
        }

        public System.Collections.Generic.IEnumerator<Common.TaskPool.Status> HandleHyperlink(string cmd, string parms)
        {
            if (cmd == "open")
            {
                Nornerio.CoreData.Hyperlink.IHyperlink hyperlink = null;
                try
                {
                    // parms is first parsed as plain JSON; a parse error is swallowed and leaves
                    // hyperlink null.
                    hyperlink = Components.Parsers.Json.JsonSmartParser.Parse<Nornerio.CoreData.Hyperlink.IHyperlink>(parms);
                }
                catch (Exception)
                {
                }

                string decodedString;
                string iv;
                // Decryption is tried only when plain parsing gave nothing; if both fail, nothing
                // opens and the task still ends Done.
                if (hyperlink == null && GameBase.CryptoMemoryStream.desDecryptFromBase64String(parms,
                    _base64key,
                    System.Text.Encoding.UTF8,
                    out decodedString,
                    out iv))
                {
                    hyperlink = Components.Parsers.Json.JsonSmartParser.Parse<Nornerio.CoreData.Hyperlink.IHyperlink>(decodedString);
                }

                if (hyperlink != null)
                {
                    App.openerHub.OpenAsync(hyperlink);
                }
            }

            yield return Common.TaskPool.Status.Done;
        }

        public System.Collections.Generic.IEnumerator<Common.TaskPool.Status> HandleReport(string cmd, string parms)
        {
            // An action report topic is published only when cmd and parms are both non-empty.
            if (!string.IsNullOrEmpty(cmd) && !string.IsNullOrEmpty(parms))
            {
                App.Topics.Publish(new Components.Topic.ActionTopic.ActionReportTopic(cmd, parms));
            }
            
            yield return Common.TaskPool.Status.Done;
        }

        /// <summary>
        /// Used by the prop handler; every error is logged with the same prop-transfer failure
        /// message.
        /// </summary>
        internal static void LogError(Exception e)
        {
            DebugWrapper.LogExceptionWithExtraMessage(e, "转赠道具失败！");
        }
    }
}
