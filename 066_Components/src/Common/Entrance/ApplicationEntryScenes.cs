/*
 * Drives application startup. Awake shows the version and prepares the global camera. Start runs
 * the privacy-policy comparison, whose callback starts JumpToMainScene. That coroutine runs
 * PreloadResources, a fixed sequence of LoadStep calls: each sets the progress bar and status
 * text, waits one frame, then runs one initialisation action. After the sequence it publishes a
 * TransferSceneController.Model carrying appLoadingView. Steps flagged allowFail pass their
 * exceptions to a callback and loading continues; LoadStep does not catch exceptions from the
 * other steps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using Nornerio.CoreData;
using Nornerio.ClojureTool;
using Common.UI;
using GameBase;
using MoreMountains.NiceVibrations;
using Components;
using Components.Transfer.Scripts;
using Components.PrivacyPolicy.Script;
using Components.Cam;
using Components.Audio;
using Components.Cam.Obsolete;

namespace Common.Entrance
{
    public class ApplicationEntryScenes : MonoBehaviour
    {
#pragma warning disable CS0649

        [SerializeField] private ProgressBar loadingProgress;
        [SerializeField] private Text loadingStatus;
        [SerializeField] private Text versionTxt;

        [SerializeField] private AppLoadingView appLoadingView;

#pragma warning restore CS0649
        private void Awake()
        {
            // versionTxt is optional; without it Awake only does the camera setup.
            if (versionTxt != null)
            {
                versionTxt.text = "版本号：" + Configs.AppVersion;
            }

            InitCameraManager();
        }

        private void OnEnable()
        {
            MMVibrationManager.iOSInitializeHaptics();
        }

        private void Start()
        {
            InitPrivacyPolicy();
        }

        private void InitCameraManager()
        {
            // Nothing happens when no CameraManager instance exists.
            if (CameraManager.HasInstance)
            {
                var viewregsiter = CameraManager.CurrentInstance.GetComponent<ModelingViewRegHelper>();

                if (viewregsiter != null)
                {
                    // A missing helper is skipped, and a helper with IsAutoRegister set is not
                    // registered here.
                    if (viewregsiter.IsAutoRegister == false)
                    {
                        viewregsiter.Register();
                    }
                }

                CameraManagerObsolete.RequireGlobalCamera(CameraManager.CurrentInstance, CameraPresetHelper.Transfer);
            }
        }

        private void InitPrivacyPolicy()
        {
            try
            {
                var controller = new PrivacyPolicyCtrl();
                // Loading starts only from this callback, so preloading waits until the privacy
                // comparison calls back.
                controller.HandlePrivacyCompare(() => { StartCoroutine(JumpToMainScene()); });
            }
            catch (System.Exception e)
            {
                // If the privacy step throws, loading still starts, and the exception is logged
                // afterwards.
                StartCoroutine(JumpToMainScene());
                DebugWrapper.LogExceptionWithExtraMessage(e, "初始化隐私协议失败！");
            }
        }

        /// <summary>
        /// Yields one frame after changing the text, so the new status can be drawn before the
        /// step's action runs in the same coroutine.
        /// </summary>
        IEnumerator SetStatus(string status)
        {
            loadingStatus.text = status;
            yield return null;
        }

        void SetProgress(int progress)
        {
            loadingProgress.Progress = progress;
        }

        /// <summary>
        /// Progress values are not distinct per step: several steps share 0 or 25, and the last
        /// step sets 80, the highest value this sequence reaches.
        /// </summary>
        IEnumerator PreloadResources()
        {
            // area start
            yield return LoadStep(() =>
            {
                var loader = new Components.Addressable.AddressableResourcesLoader();
                AudioMixerConfig.LoadFromAsset(loader.Load<AudioMixerRouteAsset>("音频路由配置表"));
            }, "加载音频配置", 0, false);

            // Runs only when FeatureConfig.CanRunClojure is set. A failure is logged under the
            // "clj" domain and loading continues.
            if (FeatureConfig.CanRunClojure) yield return LoadStep(AppIntegrated.CljSystem.InitRuntime,
                "加载运行时",
                0,
                false,
                err =>
                {
                    DebugWrapper.LogException(DebugWrapper.WithExtraMessage(DebugWrapper.WithDomain(err, "clj"), "init clojure runtime failed"));
                });

            // area global
            yield return LoadStep(() => { var _ = AppController.Instance; },
                "加载全局控制器",
                0,
                false);

            yield return LoadStep(
                () => { var _ = SceneLoader.Instance; },
                "加载场景控制器",
                15,
                false);

            yield return LoadStep(Components.App.Init,
                "初始化子模块",
                25,
                false);

            yield return LoadStep(() =>
                {
                    Components.GraphicsFeatureManager.EnsurePostProcessingFeatureCompatibility(CameraManager.main);
                },
                "初始化后处理效果",
                25,
                true);

            // Records the current scene as ApplicationEntryScenes once App.Init has run. This call
            // is not wrapped in LoadStep, so nothing here catches its exceptions.
            Components.App.dataUpdater.UpdateNowSceneData(new Components.DataCenter.UserScene { SceneType = SceneType.ApplicationEntryScenes });

            yield return LoadStep(Components.Notification.NotificationHelper.Init,
                                  "初始化通知模块",
                                  26,
                                  true);
            // Only on Windows: startup parameters that carry user info log the user in, send a
            // launch report and open any hyperlink passed. On other platforms this step does
            // nothing.
            yield return LoadStep(() =>
                {
                    var storage = Components.App.gameArchive;
                    if (Components.FeatureConfig.IsWindows)
                    {
                        var p = Components.ProcessComm.StartupParameter.ParseString(Components.ProcessComm.StartupParameter.GetRawStartupParameter());
                        if (p.HasUserInfo())
                        {
                            storage.onLogined(TLoginInfo.BuildWithPwd(p.username, p.password));
                            GA.Report("3DHJD", new string[] { "AppEntry", "LaunchFrom", "2DHJD" });
                            var hl = p.GetHyperlink();
                            if (hl != null)
                            {
                                Components.App.openerHub.OpenAsync(hl);
                            }
                        }
                    }
                },
                "加载公共存档",
                30,
                true);
            // 先创建个空的，避免有些时候有代码在用但是没来得及和服务器同步
            yield return LoadStep(() => { var _ = PlayerArchiveHelper.instance(); },
                "加载玩家存档1",
                35,
                true,
                _ =>
                {
                    // This callback replaces the default logging one, so a failure to create the
                    // player archive triggers Rebuild and is not logged.
                    PlayerArchiveHelper.Rebuild();
                });
            yield return LoadStep(() => { GameConfig.Instance(); },
                "加载游戏配置",
                45,
                false);

            yield return LoadStep(() => { var _ = PopupConfig.Instance; },
                "预加载全局资源",
                50,
                false);
            // area game
            yield return LoadStep(() => AppIntegrated.Index.IndexerInitHelper.InitIndexer(),
                "初始化索引模块",
                51,
                true);

            yield return LoadStep(() => AppIntegrated.VoiceResourceManager.Init(Components.App.appController.assetDeps), "初始化唱牌资源模块", 52, true);

            // InitGameSign runs only when GameSign is null or empty.
            yield return LoadStep(() =>
            {
                if (string.IsNullOrEmpty(AppController.GameSign))
                {
                    AppController.Instance.InitGameSign();
                }
            },
                "初始化游戏",
                80,
                false);
            // One more frame passes after the last step before control returns to JumpToMainScene.
            yield return null;
        }

        IEnumerator JumpToMainScene()
        {
            yield return PreloadResources();

            // Published only after every preload step has returned; the transfer controller
            // receives appLoadingView through the model.
            Components.App.Topics.Publish(new TransferSceneController.Model { ShowTransfer = true, AppLoadingView = appLoadingView });

            yield return null;
        }

        /// <summary>
        /// Default overload: the failure of an allowFail step is only logged.
        /// </summary>
        IEnumerator LoadStep(System.Action t, string tip, int progress, bool allowFail)
        {
            return LoadStep(t, tip, progress, allowFail, e => DebugWrapper.LogException(e));
        }

        IEnumerator LoadStep(System.Action t, string tip, int progress, bool allowFail, System.Action<System.Exception> failCallback)
        {
            // Progress and status are set before the action runs, so both show this step's values
            // while it executes.
            SetProgress(progress);
            yield return SetStatus(tip);
            if (allowFail)
            {
                TryInvoke(t, failCallback);
            }
            else
            {
                t?.Invoke();
            }
        }

        /// <summary>
        /// succCallback runs only after work succeeds, inside a nested TryInvoke with no fail
        /// callback, so exceptions from it are dropped. An exception from work skips succCallback
        /// and goes to failCallback; if failCallback is null, the exception is dropped.
        /// </summary>
        void TryInvoke(System.Action work, System.Action<System.Exception> failCallback = null, System.Action succCallback = null)
        {
            try
            {
                work?.Invoke();
                if (succCallback != null)
                {
                    TryInvoke(succCallback);
                }
            }
            catch (System.Exception e)
            {
                failCallback?.Invoke(e);
            }
        }
    }
}
