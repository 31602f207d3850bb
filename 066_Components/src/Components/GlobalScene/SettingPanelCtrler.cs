using System;
using System.Threading.Tasks;
using Common;
using Components.Audio;
using Components.AddressBookManager;
using Components.BindThirdSetting;
using Components.GameEntrance;
using Components.PrivacyPolicy.Script;
using Components.Topic.ActionTopic;
using Components.NetworkDiagnosis;
using Components.UI.Setting;
using Nornerio.ClojureTool;
using Home;
using Home2;
using MoreMountains.NiceVibrations;
using Zalnotia;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using static Zalnotia.Edn;
using static Nornerio.ClojureTool.Clj;
using Common;

namespace Components.GlobalScene
{
    public class SettingPanelCtrler : SubCtrler
    {
        public BindThirdCtrler BindThirdCtrler;

        public SettingPanelCtrler Init()
        {
            SceneLoader.Instance.OnSceneLoadFinish.Subscribe(_ =>
            {
                // The settings button model is pushed again after each scene load.
                PushToView(new SettingButtonView.Model
                {
                    onClick  = async () =>
                    {
                        ClickId.ClickSetting.Report();
                        await ShowSettingPanel();
                        // Hides the red dot only after the panel has been pushed, so it is cleared
                        // once the user opens settings.
                        await PushToView(new SettingRedPointView.Model
                        {
                            isShow = false
                        });
                    },
                });
                return; 
            });
            return this;
        }

        private async Task ShowSettingPanel()
        {
            // The model is rebuilt from current audio, vibration, frame-rate and archive state on
            // every open, so the panel never keeps values from an earlier open.
            await PushToView(new SettingPanelView.Model
            {
                isShow = true,
                version = Configs.AppVersion,
                isMusicOn = App.audioPlayer.IsAudioGroupOn(AudioGroupType.BGM),
                isSoundOn = App.audioPlayer.IsAudioGroupOn(AudioGroupType.Sound),
                isRtcOn = App.audioPlayer.IsAudioGroupOn(AudioGroupType.Rtc),
                musicVol = App.audioPlayer.GetAudioVolume(AudioGroupType.BGM),
                soundVol = App.audioPlayer.GetAudioVolume(AudioGroupType.Sound),
                rtcVol = App.audioPlayer.GetAudioVolume(AudioGroupType.Rtc),
                isVibrationOn = MMVibrationManager.isVibrationOn,
                onSwitchMute = OnSwitchMute,
                frameRateLevel = AppController.Instance.GetFrameRateLevel(),
                onVolumeChange = AudioVolumeChange,
                onClickBindThird = () =>
                {
                    // Hides the panel without sending the close report, which is kept for the
                    // explicit close button.
                    OnClose();
                    BindThirdCtrler.Show();
                    ClickId.ClickSettingAccountSecurity.Report();
                },
                isShowBindThirdBtn = BindThirdCtrler.AnyValidBindChannel(),
                onSwitchVibration = OnSwitchVibration,
                onSwitchFrameRate = OnSwitchFrameRate,
                isShowAddress = !App.database.gameConfig.App.AppDeliveryConfig.HideAddressEntrance,
                onClickAddress = OnClickAddress,
                onClose = () =>
                {
                    OnClose(true);
                },
                onPrivacy = OnPrivacy,
                onDiagnose = OnDiagnose,
                showAntiAliasing = FeatureConfig.IsSupportSMAA(),
                onSwitchAntiAliasing = (enable) =>
                {
                    App.Topics.Publish(new GraphicsFeatureTopic()
                    {
                        EnableAntiAliasing = enable
                    });
                    // Stored per user under "EnableSMAA" and read back with a false default when
                    // the panel is next built.
                    PlayerArchiveHelper.instance().SetGlobalValue(App.database.CurrentUsername, "EnableSMAA", enable);
                },
                isAntiAliasingEnabled = PlayerArchiveHelper.instance().GetGlobalValue(App.database.CurrentUsername, "EnableSMAA", false),
            });
            // A manual version check runs each time the panel opens, unless that option is off or
            // the user has already cancelled an update.
            if(App.VersionUpdate.IsCheckWhenOpenSettings && !App.VersionUpdate.IsUserCancel) App.VersionUpdate.ManualCheck(false);
        }

        private void OnSwitchMute(AudioGroupType type, bool isOn)
        {
            App.audioPlayer.ToggleAudioGroupOn(type);
            // The report carries the isOn value passed in from the view; the toggle call itself
            // does not use it.
            ReportToggle(type.ToString(), isOn);
        }

        private void AudioVolumeChange(AudioGroupType type, float vol)
        {
            App.audioPlayer.SetAudioGroupVolume(type, vol);
        }
       

        private void OnSwitchVibration(bool isOn)
        {
            MMVibrationManager.ToggleVibrationOn(isOn);
            ReportToggle("vibration", isOn);
        }

        /// <summary>
        /// Level 0 applies at once; any higher level first needs the user to accept the battery and
        /// heat warning.
        /// </summary>
        private void OnSwitchFrameRate(int level)
        {
            if(level > 0)
            {
                ConfirmationBox.ShowMessage("<size=45>高帧率模式给您带来更流畅的游戏体验，但可能加速手机耗电，发热，性能较低手机可能出现卡顿！</size>", async (yes, obj) =>
                {
                    if(yes)
                    {
                        AppController.Instance.SetTargetFrameRate(level);
                        ReportToggle("high-frame-rate", true, NewEString("confirm"));
                    }
                    else
                    {
                        // A cancelled request is still reported with on? true, since the user
                        // asked for the high rate; the extra field marks the choice.
                        ReportToggle("high-frame-rate", true, NewEString("cancel"));
                    }
                    // Re-show the panel on both answers so its frame-rate switch shows the applied
                    // level again; after a cancel, the old level is still in effect.
                    await ShowSettingPanel();
                }, ConfirmationBoxButtons.YesNo, "开启", "取消");
            }
            else
            {
                AppController.Instance.SetTargetFrameRate(level);
                ReportToggle("high-frame-rate", false, NewEString("confirm"));
            }
        }

        private void OnClose(bool reprot = false)
        {
            PushToView(new SettingPanelView.Model
            {
                isShow = false
            });
            if (reprot) ClickId.ClickSettingClose.Report();
        }

        private void OnPrivacy()
        {
            // The panel is hidden while the privacy terms are up; each exit path of the dialog
            // shows it again.
            OnClose();
            var showCS = App.database.gameConfig.App.AppDeliveryConfig.ShowCustomerService;
            PrivacyPolicyCtrl.HandlePrivacyInGame(
            onOk:async () =>
            {
                await App.viewModelPubsub.Publish(new PrivacyPolicyView.Model
                {
                    IsShow = false,
                });
                await ShowSettingPanel();
            },
            onSupport: async () =>
            {
                // The support path opens customer service before hiding the privacy view and
                // re-showing settings.
                await Home2.TopBar.OnCustomerService();
                await App.viewModelPubsub.Publish(new PrivacyPolicyView.Model
                {
                    IsShow = false,
                });
                await ShowSettingPanel();
            },
            onQuit: async () =>
            {
                await ShowSettingPanel();
            },
            okContent: "同意",
            supportContent: showCS? "联系客服": null);
            ClickId.ClickSettingPrivacy.Report();
        }

        private void OnDiagnose()
        {
            OnClose();
            var queueFields = new DiagnoseTask();
            try
            {
                // Reads the last queue field from the Clojure system context; it may be null, and
                // any exception from it or the converters is logged rather than stopping the
                // diagnosis.
                var lastQueueOut = ClojureObjectConverter.Get(App.CljSystem.Context,Keyword("design", "last-queue-field"));
                if (lastQueueOut != null)
                {
                    queueFields.Target = DataConverter.GetFieldHost(lastQueueOut);
                    // The field id plus a suffix meaning "game service" gives the name shown in
                    // the diagnosis list.
                    queueFields.Name = DataConverter.GetFieldId(lastQueueOut) + "游戏服务";
                    queueFields.Type = DiagnoseType.TcpConnect;
                    queueFields.Port = DataConverter.GetFieldPort(lastQueueOut);
                }
            }
            catch (Exception e)
            {
                DebugWrapper.LogError(e);
                // After a failure the task may already be part-filled, so its target is cleared;
                // the task is still added to the list below.
                queueFields.Target = null;
            }

            App.Topics.Publish(new NetworkDiagnoseTopic()
            {
                Background = false,
                Tasks = new DiagnoseTask[]
                {
                    Services.User.ToDiagnoseTask(),
                    Services.Api.ToDiagnoseTask(),
                    Services.Pay.ToDiagnoseTask(),
                    Services.GameList.ToDiagnoseTask(),
                    Services.Prop.ToDiagnoseTask(),
                    Services.Sse.ToDiagnoseTask(),
                    Services.NewGame.ToDiagnoseTask(),
                    Services.NewGameSse.ToDiagnoseTask(),
                    Services.Auth.ToDiagnoseTask(type: DiagnoseType.TraceRoute | DiagnoseType.TcpConnect),
                    queueFields
                },
            });
            ClickId.ClickSettingDiagnose.Report();
            GA.Report(GADesigns.DiagnoseStart, "Settings");
        }

        private void OnClickAddress()
        {
            // Hides the panel directly instead of calling OnClose, so no close report is sent.
            PushToView(new SettingPanelView.Model
            {
                isShow = false
            });
            // The address book opens in edit-only mode with an empty callback, because no address
            // is picked from here.
            PushToViewNoBlocking(new ShippingAddressBookView.Model
            {
                userName = App.database.CurrentUsername,
                getShippingAddressCallBack = (addr) =>
                {
                },
                isOnlyEditMode = true,
            });
            ClickId.ClickSettingAddress.Report();
        }

        /// <summary>
        /// The type becomes a keyword with no namespace; when no extra value is given, the extra
        /// field is sent as Edn null.
        /// </summary>
        private void ReportToggle(string type, bool isOn, Edn extra = null)
        {
            ClickId.ClickSettingToggle.Report(
                new Tuple<Edn, Edn>(Kw("toggle", "type"), Kw(null, type)),
                new Tuple<Edn, Edn>(Kw("toggle", "on?"), NewEBool(isOn)),
                new Tuple<Edn, Edn>(Kw("toggle", "extra"), extra ?? ENull)
                );
        }
    }
}
