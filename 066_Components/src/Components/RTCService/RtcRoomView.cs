/*
 * Joins and leaves a voice chat room through the required RtcApplication and translates engine
 * callbacks into model callbacks keyed by username. Joining fetches a token for the channel,
 * refreshes and initialises the engine, applies the initial local mute state and then joins, and
 * it may first ask for microphone permission. Engine events come in as numeric uids and are
 * translated to names through a static uid-to-username map filled on join. The application, the
 * model, the Joined and Initialed flags and the user maps are static, so all instances share them.
 * Optional debug buttons wired in Start call the same operations directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.Attributes;
using Components.Audio;
using Components.UI;
using RTCService;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static DebugWrapper;
using RtcToken = RTCService.RtcApplication.RtcToken;

namespace Components.RTCService
{
    [RequireComponent(typeof(RtcApplication))]
    public class RtcRoomView : ModelingView<RtcRoomView.Model>
    {
        /// <summary>
        /// Prompt shown before requesting microphone permission, both from the debug button and
        /// from MuteAudioStream.
        /// </summary>
        private const string PermissionTip = "本应用想要使用麦克风，以在牌局内语音聊天；如果您拒绝授予权限，将无法使用聊天功能；是否同意？";
        [SerializeField, AllowNone] private InputField inputField = null;
        [SerializeField, AllowNone] private FlagView joinBtn = null;
        [SerializeField, AllowNone] private FlagView leaveBtn = null;
        [SerializeField, AllowNone] private FlagView publishBtn = null;
        [SerializeField, AllowNone] private FlagView unpublishBtn = null;
        [SerializeField, AllowNone] private FlagView muteLocalBtn = null;
        [SerializeField, AllowNone] private FlagView unmuteLocalBtn = null;
        [SerializeField, AllowNone] private FlagView muteRemoteBtn = null;
        [SerializeField, AllowNone] private FlagView unmuteRemoteBtn = null;
        [SerializeField, AllowNone] private FlagView requestMicrophoneBtn = null;
        [SerializeField] private AudioClip selfJoinAudioClip;
        [SerializeField] private AudioClip selfLeaveAudioClip;
        [SerializeField] private AudioClip otherJoinAudioClip;
        [SerializeField] private AudioClip otherLeaveAudioClip;
        /// <summary>
        /// Static so the static MuteAudioStream and CanSpeak can reach it; set in Awake by each
        /// instance.
        /// </summary>
        private static RtcApplication _rtcApplication;
        private static Model _model;
        /// <summary>
        /// Set true only when the engine reports the local uid 0 joining, and cleared by LeaveRoom.
        /// </summary>
        public static bool Joined { get; private set; }
        /// <summary>
        /// Guards Init so engine events are subscribed once; OnDestroy resets it.
        /// </summary>
        public static bool Initialed { get; private set; }
        private CompositeDisposable _disposables = new CompositeDisposable();

        /// <summary>
        /// False when no model was stored or it has no CanSpeak delegate.
        /// </summary>
        public static bool CanSpeak => _model?.CanSpeak?.Invoke() ?? false;

        /// <summary>
        /// Engine playback level scaled from the shared volume: a volume of 0.5 gives 200, and
        /// muting gives 0.
        /// </summary>
        private static int AudioVol
        {
            get
            {
                {
                    if (!RtcCommon.AudioIsMute)
                        return (int) (400 * RtcCommon.AudioVol);
                    return 0;
                }
            }
        }

        private void Awake()
        {
            _rtcApplication = GetComponent<RtcApplication>();
            RtcCommon.AudioIsMute = !App.audioPlayer.IsAudioGroupOn(AudioGroupType.Rtc);
            RtcCommon.AudioVol = App.audioPlayer.GetAudioVolume(AudioGroupType.Rtc);
            // The handler is assigned after the two writes above, so those writes reach only a
            // handler that was assigned earlier, if any.
            RtcCommon.OnChangeAudioVol = vol => _rtcApplication.AdjustPlaybackSignalVolume((int) (400 * vol));
        }


        private void Start()
        {
            if (joinBtn != null)
                joinBtn.SetSingleListener(() =>
                {
                    UpdateView(new Model()
                    {
                        Join = true,
                        ChannelName = inputField.text
                    });
                });

            if (leaveBtn != null)
                leaveBtn.SetSingleListener(() =>
                {
                    UpdateView(new Model());
                });

            if (publishBtn != null)
                publishBtn.SetSingleListener(() =>
                {
                    _rtcApplication.PublishAudio(true);
                });

            if (unpublishBtn != null)
                unpublishBtn.SetSingleListener(() =>
                {
                    _rtcApplication.PublishAudio(false);
                });

            if (muteLocalBtn != null)
                muteLocalBtn.SetSingleListener(() =>
                {
                    _rtcApplication.MuteAudioStream(true, true);
                });

            if (unmuteLocalBtn != null)
                unmuteLocalBtn.SetSingleListener(() =>
                {
                    _rtcApplication.MuteAudioStream(false, true);
                });

            if (muteRemoteBtn != null)
                muteRemoteBtn.SetSingleListener(() =>
                {
                    _rtcApplication.MuteAudioStream(true, false);
                });

            if (unmuteRemoteBtn != null)
                unmuteRemoteBtn.SetSingleListener(() =>
                {
                    _rtcApplication.MuteAudioStream(false, false);
                });

            if (requestMicrophoneBtn != null)
                requestMicrophoneBtn.SetSingleListener(() =>
                {
                    ConfirmationBox.ShowMessage(PermissionTip, (ok, o) =>
                    {
                        if (ok)
                        {
                            _rtcApplication.RequestPermission();
                        }
                    }, ConfirmationBoxButtons.YesNo, "好的", "拒绝", buttonLayoutType: ButtonLayoutType.OKButtonOnRight);
                });
        }

        /// <summary>
        /// A model with Join false always leaves; with Join true it joins only when not already
        /// joined, so a second join request is ignored.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            if (!model.Join)
            {
                LeaveRoom();
            }
            else if (!Joined)
            {
                gameObject.SetActive(true);
                _model = model;
                // Init must run before JoinRoom so the join callback that sets Joined is already
                // subscribed.
                Init();
                JoinRoom(model.ChannelName, model.CanSpeak?.Invoke() ?? false);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Local mutes go to the engine directly; remote mutes set one user's playback level to 0
        /// or to the shared level. Returns false when there is no engine, a permission prompt was
        /// shown, the username is null or no joined user has that name.
        /// </summary>
        public static bool MuteAudioStream(bool mute, bool local = true,
            string username = null, Action callback = null)
        {
            if (_rtcApplication == null)
            {
                return false;
            }

            // Unmuting the local mic without permission first asks the user; after a grant it
            // retries the same call and then runs the callback, otherwise it explains how to
            // enable the mic.
            if (local && !mute && !_rtcApplication.HasMicrophonePermission())
            {
                ConfirmationBox.ShowMessage(PermissionTip, (ok, o) =>
                {
                    if (ok)
                    {
                        _rtcApplication.RequestPermission(granted =>
                        {
                            if (granted)
                            {
                                MuteAudioStream(mute, local, username);
                                callback?.Invoke();
                            }
                            else
                                ShowMicrophoneDeniedTips();
                        });
                    }
                }, ConfirmationBoxButtons.YesNo, "好的", "拒绝", buttonLayoutType: ButtonLayoutType.OKButtonOnRight);
                return false;
            }

            if (local)
            {
                return _rtcApplication.MuteAudioStream(mute, local);
            }

            if (username == null)
            {
                return false;
            }

            // Linear search because the map is keyed by uid, not name; if several uids share the
            // name, the first match found is used.
            foreach (var (uid, name) in _userMapping)
            {
                if (name == username)
                {
                    return _rtcApplication.AdjustUserPlaybackSignalVolume(uid, mute ? 0 : AudioVol);
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the denied-permission message by platform; on iOS the confirm button opens the
        /// system settings.
        /// </summary>
        private static void ShowMicrophoneDeniedTips()
        {
            if (FeatureConfig.IsIOS)
            {
                ConfirmationBox.ShowMessage("<size=45>重试一次后如还无反应，请打开手机设置→黄金岛→开启麦克风</size>", (yes, obj) =>
                {
                    if (yes) GameBase.SysUtils.openSetting();
                }, ConfirmationBoxButtons.YesNo, "去设置", "知道了", buttonLayoutType: ButtonLayoutType.OKButtonOnLeft);
            }
            else if (FeatureConfig.IsAndroid)
            {
                MessageBox.ShowMessage("重试一次后如还无反应，请打开应用设置→黄金岛→开启麦克风");
            }
            else
            {
                MessageBox.ShowMessage("重试一次后如还无反应，请检查您的设备摄像头是否打开");
            }
        }

        private void JoinRoom(string roomId, bool canSpeak)
        {
            if (inputField != null)
                inputField.text = roomId;
            // Token, engine setup and join run only after the token request succeeds; a failure
            // shows a message and logs the channel.
            RtcServiceComm.GetToken(roomId)
                .Subscribe(rtcToken =>
                {
                    _rtcApplication.RefreshRtcToken(new RtcToken()
                    {
                        AppId = rtcToken.AppId,
                        RoomId = roomId,
                        Token = rtcToken.Token,
                        Uid = rtcToken.Uid
                    });
                    _rtcApplication.InitRtcEngine(rtcToken.AppId);
                    // Applies the initial local mute. If a permission prompt is shown this returns
                    // false, and the parameterless JoinRoom is passed as callback so the join
                    // happens after a grant; if permission is refused the room is not joined.
                    if (!MuteAudioStream(!canSpeak, true, null, JoinRoom)) return;
                    JoinRoom();
                }, exp =>
                {
                    MessageBox.ShowMessage("网络错误，获取语音聊天房间信息失败，请稍后再试试。");
                    DebugWrapper.LogExceptionWithExtraMessage(exp, $"获取语音聊天房间信息失败：{roomId}");
                })
                .AddTo(_disposables);
        }

        /// <summary>
        /// Joins with the channel from the last token refresh, then sets playback to the shared
        /// level, recording to 100 and enables the speakerphone.
        /// </summary>
        private void JoinRoom()
        {
            _rtcApplication.JoinRoom();
            _rtcApplication.AdjustPlaybackSignalVolume(AudioVol);
            _rtcApplication.AdjustRecordingSignalVolume(100);
            _rtcApplication.EnableSpeakerphone(true);
        }

        private void LeaveRoom()
        {
            // Joined is cleared even when no application is present.
            _rtcApplication?.LeaveRoom();
            Joined = false;
        }

        /// <summary>
        /// uid to username for every joined user; uid 0 is the local user, and the whole map is
        /// cleared when the local user leaves.
        /// </summary>
        private static readonly Dictionary<uint, string> _userMapping =
            new Dictionary<uint, string>();

        /// <summary>
        /// Latest reported volume per known uid.
        /// </summary>
        private static readonly Dictionary<uint, uint> _userVolume =
            new Dictionary<uint, uint>();

        private void Init()
        {
            // The lock is on the instance while the flag is static, so it orders calls only within
            // one instance.
            lock (this)
            {
                if (Initialed)
                {
                    return;
                }

                if (_rtcApplication == null)
                {
                    return;
                }

                _rtcApplication.OnJoin += OnJoin;
                _rtcApplication.OnLeave += OnLeave;
                _rtcApplication.OnAudioVolume += OnAudioVolume;
                _rtcApplication.OnMute += OnMute;
                _rtcApplication.RefreshToken += RefreshToken;
                Initialed = true;
            }
        }

        private void OnJoin(uint uid)
        {
            // uid 0 stands for the local user: its name comes from the local database, and only
            // this case sets Joined.
            if (uid == 0)
            {
                _userMapping[0] = App.database.CurrentUsername;
                Joined = true;
                _model?.OnJoin?.Invoke(_userMapping[0]);
                App.audioPlayer.PlayOneShot(selfJoinAudioClip, AudioSourceType.Sound);
                return;
            }

            // Remote names are fetched from the server; the join callback fires only after the
            // name arrives, and a failed lookup leaves the uid unmapped.
            RtcServiceComm.GetUsername(uid)
                .Subscribe(username =>
                {
                    _userMapping[uid] = username;
                    _model?.OnJoin?.Invoke(_userMapping[uid]);
                    App.audioPlayer.PlayOneShot(otherJoinAudioClip, AudioSourceType.Sound);
                });
        }

        private void OnLeave(uint uid)
        {
            // Events for uids whose name never arrived are dropped.
            if (!_userMapping.ContainsKey(uid)) return;

            // The local user leaving clears every mapping, so later events for remote users are
            // ignored until a rejoin.
            if (uid == 0)
            {
                _model?.OnLeave?.Invoke(_userMapping[0]);
                _userMapping.Clear();
                App.audioPlayer.PlayOneShot(selfLeaveAudioClip, AudioSourceType.Sound);
                return;
            }

            _model?.OnLeave?.Invoke(_userMapping[uid]);
            _userMapping.Remove(uid);
            App.audioPlayer.PlayOneShot(otherLeaveAudioClip, AudioSourceType.Sound);
        }

        /// <summary>
        /// Each entry is a pair: uid at index 0 and volume at index 1; unknown uids are skipped.
        /// </summary>
        private void OnAudioVolume(uint[][] volumes)
        {
            foreach (var volume in volumes)
            {
                if (_userMapping.ContainsKey(volume[0]))
                {
                    _userVolume[volume[0]] = volume[1];
                    _model?.OnAudioVolume?.Invoke(_userMapping[volume[0]], volume[1]);
                }
            }
        }

        private void OnMute(uint uid, bool mute)
        {
            if (!_userMapping.ContainsKey(uid)) return;
            _model?.OnMute?.Invoke(_userMapping[uid], mute);
        }

        /// <summary>
        /// Requests a fresh token for the stored channel and hands it to the engine on success.
        /// </summary>
        private void RefreshToken()
        {
            RtcServiceComm.GetToken(_model.ChannelName)
                .Subscribe(rtcToken =>
                {
                    _rtcApplication.RenewToken(rtcToken.Token);
                }, exp =>
                {
                    MessageBox.ShowMessage("网络错误，获取语音聊天房间信息失败，请稍后再试试。");
                    DebugWrapper.LogExceptionWithExtraMessage(exp, $"刷新语音聊天房间信息失败：{_model.ChannelName}");
                })
                .AddTo(_disposables);
        }

        private static void ShowMessage(string msg)
        {
            MessageBox.ShowMessage(msg);
        }

        [Serializable]
        public class Model
        {
            public bool Join;
            public string ChannelName;
            public Func<bool> CanSpeak;

            public Action<string> OnJoin;
            public Action<string> OnLeave;
            public Action<string, uint> OnAudioVolume;
            public Action<string, bool> OnMute;
        }

        protected override void OnDestroy()
        {
            // Cancels pending token requests so their callbacks do not run after destruction.
            _disposables.Dispose();
            _disposables = null;
            if (_rtcApplication == null)
            {
                return;
            }

            _rtcApplication.OnJoin -= OnJoin;
            _rtcApplication.OnLeave -= OnLeave;
            _rtcApplication.OnAudioVolume -= OnAudioVolume;
            _rtcApplication.OnMute -= OnMute;
            _rtcApplication.RefreshToken -= RefreshToken;
            // Clearing the flag lets the next instance subscribe its own handlers in Init.
            Initialed = false;
        }
    }
}
