/*
 * Drives the per-seat microphone indicators and the voice-room membership of the table scene.
 * Input arrives from subscribed topics (hyperlink actions, scene loads, new props, camera status,
 * login), from the click and disable handlers of the microphone views it publishes, and from the
 * callbacks it hands to the voice room view when joining. Per-seat state is kept in the static
 * micStates dictionary, keyed by view seat, with seat 0 as the local user. SetOpened, SetMuted and
 * SetState push each change to the view through UpdateMicState. The static _propId decides whether
 * NotifyEvent sends anything, and ClearState resets both it and micStates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Components.Cam;
using GameBase.Http;
using Components.DataCenter;
using Nornerio.CoreData.Prop;
using Components.Topic;
using Components.Topic.ActionTopic;
using Components.Topic.HyperlinkTopics;
using Components.Prop;
using Components.ServerEvent;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.Bamboo.PubSub;
using Components.common;
using Common;
using Components.RTCService;
using Zalnotia;
using UniRx;
using UnityEngine;
using Nornerio.CoreData;
using Components.GameEntrance;
using ViewComponents.Async;

namespace Components.GlobalScene
{
    /// <summary>
    /// 提供房间内的实时通讯功能.
    /// 可能从道具超链点击加入房间、从房间外部超链点击、以及从游戏进入房间.
    /// </summary>
    public class RealTimeCommunicationCtrler : SubCtrler
    {
        /// <summary>
        /// Per-user archive key. Once it is stored as true, PushCommonTipView returns without
        /// showing the microphone tip.
        /// </summary>
        private static string _tipKey = "DontShowMicrophoneTip";

        /// <summary>
        /// Seconds that CheckIsNeedToLeaveRoom waits after a mute before it decides whether to
        /// leave the room.
        /// </summary>
        private static float _autoLeaveSecond = 5f;

        /// <summary>
        /// Minimum gap in milliseconds between OnSpeaking broadcasts from the local user, measured
        /// against NowMsInPropSvr.
        /// </summary>
        private static long _notifyIntervalMs = 5000;

        /// <summary>
        /// Keyed by view seat, where 0 is the local user. It is static, so every instance shares
        /// it. An entry is created when a seat's view is first shown, and SetOpened and SetMuted do
        /// nothing for seats without one.
        /// </summary>
        private static Dictionary<int, MicState> micStates = new();

        /// <summary>
        /// Most recent RTC prop per owner username, written by CheckMicrophoneProp and replayed by
        /// RefreshRtcProp.
        /// </summary>
        public static Dictionary<string, Property> rtcProps = new();

        /// <summary>
        /// For seat 0, muted is the local microphone state. For other seats, muted is whether their
        /// audio is muted locally and opened is whether they are transmitting: it is set on volume
        /// or unmute and cleared on mute or leave.
        /// </summary>
        private record MicState
        {
            public bool muted { get; set; }

            public bool opened { get; set; }
        }

        public RealTimeCommunicationCtrler()
        {
            // Records the latest instance so that the static RefreshRtcProp can reach the instance
            // method CheckMicrophoneProp.
            _newestInstant = this;
        }

        private static RealTimeCommunicationCtrler _newestInstant;
        private static string _propId;

        /// <summary>
        /// Pending auto-leave wait. Each CheckIsNeedToLeaveRoom call cancels the previous one, so
        /// only the newest wait can trigger a leave.
        /// </summary>
        private static CancellationTokenSource _autoLeaveCancellationTokenSource;

        private static CancellationTokenSource _autoRecoverAudioCancellationTokenSource;

        /// <summary>
        /// Server time of the last OnSpeaking broadcast. Starting at 0 lets the first volume
        /// callback for the local user notify at once.
        /// </summary>
        private long _lastNotifyMs = 0;

        /// <summary>
        /// Last non-null camera status. It is reapplied after the room scene loads and whenever the
        /// seat 0 view is shown.
        /// </summary>
        private Components.Cam.CameraStatus currentCameraStatus;

        /// <summary>
        /// 加入房间可能的来源
        /// </summary>
        private RealTimeCommunicationHyperlink joinedWithHyperlink;

        /// <summary>
        /// Every player in the room except the current user, recomputed on each access.
        /// </summary>
        private IEnumerable<string> OtherUsersName => Common.RoomDataAdapter.AllPlayers.Where(p => p != App.database.CurrentUsername);

        private string RoomId
        {
            // A hyperlink join takes precedence. Otherwise the room is the game's RTC id.
            get
            {
                if (IsJoinedWithHyperlink)
                {
                    return joinedWithHyperlink.RoomId;
                }
                return RoomDataAdapter.GameIdForRtc();
            }
        }

        private bool IsJoinedWithHyperlink => joinedWithHyperlink != null;

        /// <summary>
        /// True when there is no hyperlink or it is not silent. When false, the camera refresh and
        /// the room callbacks return before touching the view.
        /// </summary>
        private bool UpdateView => joinedWithHyperlink?.Silence != true;

        private bool CanJoinRoom
        {
            // Checked in order: a named room always allows joining. A hyperlink join needs a room
            // id. Otherwise the server raw data must mark a new game type and a room id must
            // exist.
            get
            {
                if (!string.IsNullOrEmpty(RoomDataAdapter.RoomName))
                {
                    return true;
                }
                if (IsJoinedWithHyperlink)
                {
                    return !string.IsNullOrEmpty(RoomId);
                }
                return App.appController.JoinServerInfo?.rawData is { } rawData
                        && RoomDataAdapter.IsNewGame(rawData.GetFieldGameType()) && !string.IsNullOrEmpty(RoomId);
            }
        }

        /// <summary>
        /// Only updates a seat that already has an entry.
        /// </summary>
        private void SetOpened(int seat, bool opened)
        {
            if (micStates.TryGetValue(seat, out var micState))
            {
                micState.opened = opened;
                UpdateMicState(seat);
            }
        }

        private void SetMuted(int seat, bool muted)
        {
            if (micStates.TryGetValue(seat, out var micState))
            {
                micState.muted = muted;
                UpdateMicState(seat);
            }
        }

        /// <summary>
        /// Creates the entry if it is missing, so this is the way seats first enter micStates.
        /// </summary>
        private void SetState(int seat, bool opened, bool muted)
        {
            if (!micStates.TryGetValue(seat, out var micState))
            {
                micState = new();
                micStates.Add(seat, micState);
            }

            micState.opened = opened;
            micState.muted = muted;
            UpdateMicState(seat);
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            // Dispatches hyperlink actions. Every case requires a non-null RoomId through the { }
            // pattern, so a null room id or an unknown action is ignored.
            yield return topics.Subscribe((RtcHyperlinkTopic t) =>
            {
                if (t.Hyperlink is { } hyperlink)
                {
                    switch (hyperlink.Action, hyperlink.RoomId)
                    {
                        // Ready only stores the hyperlink and shows the local microphone without
                        // joining.
                        case ("rtc.action/ready", { }):
                            joinedWithHyperlink = hyperlink;
                            if (UpdateView)
                            {
                                ShowMicrophoneView(0);
                            }
                            break;

                        // The local view is shown only when seat 0 is not yet tracked, then the
                        // room is joined with the hyperlink's OpenMic as the speaking flag.
                        case ("rtc.action/join", { } roomId):
                            joinedWithHyperlink = hyperlink;
                            if (UpdateView && !micStates.ContainsKey(0))
                            {
                                ShowMicrophoneView(0);
                            }
                            JoinRoom(roomId, hyperlink.OpenMic);
                            break;

                        // Leaves and clears all seat state before forgetting the hyperlink, which
                        // turns UpdateView back to true.
                        case ("rtc.action/leave", { }):
                            LeaveRoom(true);
                            joinedWithHyperlink = null;
                            break;

                        // Mutes each listed participant's stream, using the local stream for the
                        // current user. micStates and the view are not changed here.
                        case ("rtc.action/mute", { }):
                            {
                                foreach (var username in hyperlink.Participants)
                                {
                                    var self = App.database.CurrentUsername == username;
                                    RtcRoomView.MuteAudioStream(true, local: self, username);
                                }
                                break;
                            }
                        case ("rtc.action/unmute", { }):
                            {
                                foreach (var username in hyperlink.Participants)
                                {
                                    var self = App.database.CurrentUsername == username;
                                    RtcRoomView.MuteAudioStream(false, local: self, username);
                                }
                                break;
                            }
                    }
                }
            });

            // Going Home leaves the room and clears state. Entering the room scene re-checks the
            // usable props for seat 0 with firstRefresh, so a missing RTC prop hides the view and
            // clears state, and then reapplies the camera animations.
            yield return App.SceneLoader.OnSceneLoadFinish.Subscribe(scene =>
            {
                switch (scene)
                {
                    case SceneType.Home:
                        LeaveRoom(true);
                        break;
                    case SceneType.RoomScene:
                        CheckMicrophoneProp(App.database.UseableProps, 0, true);
                        RefreshWithCameraStatus(currentCameraStatus);
                        break;
                }
            });

            yield return topics.Subscribe((NewPropEvent pe) =>
            {
                // A prop without an owner name is ignored. The owner maps to seat 0 when it is the
                // current user, and a negative view seat means the owner is not seated, so nothing
                // happens.
                var username = pe.Prop?.owner?.userName;
                if (username == null) return;
                var seat = username == App.database.CurrentUsername
                    ? 0
                    : RoomDataAdapter.GetViewSeatIndex(username);
                if (seat >= 0)
                {
                    CheckMicrophoneProp(new[] { pe.Prop }, seat, effectLevel: pe.EffectLevel);
                }
            });

            yield return topics.Subscribe<CameraStatus>(RefreshWithCameraStatus);

            // A fresh login always drops the room and all seat state.
            yield return topics.Subscribe((LoginSuccessTopic topic) =>
            {
                LeaveRoom(true);
            });
        }

        private void RefreshWithCameraStatus(CameraStatus status)
        {
            // A null status is neither applied nor stored, and in silent mode it is not stored
            // either.
            if (status == null)
            {
                return;
            }
            if (!UpdateView)
            {
                return;
            }
            currentCameraStatus = status;
            var defaultAnimType = MicrophoneView.AnimType.Enlarge;
            var teamAnimType = MicrophoneView.AnimType.SuperEnlarge;
            // Room close-up and balance presets, or any camera while a game is being played,
            // shrink every indicator. Otherwise seat 0 gets SuperEnlarge and the other seats get
            // Enlarge.
            if (status.Preset.type == CameraPresetType.RoomMainCamera
                || status.Preset.type == CameraPresetType.RoomAvatarCloseup
                || status.Preset.type == CameraPresetType.RoomAvatarSlope
                || status.Preset.type == CameraPresetType.RoomGameBalance
                || status.Preset.type == CameraPresetType.RoomAvatarWinCloseup
                || status.Preset.type == CameraPresetType.RoomAvatarWinMidShot
                || App.database.CurrentGameStatus == GameStatus.PlayingGame)
            {
                defaultAnimType = teamAnimType = MicrophoneView.AnimType.Shrink;
            }
            foreach (var seat in micStates.Keys)
            {
                UpdateMicAnim(seat, seat == 0 ? teamAnimType : defaultAnimType);
            }
        }

        /// <summary>
        /// Handles a batch of props for one seat. With an RTC prop at seat 0, effectLevel 0 shows
        /// the view, records _propId, publishes OnShow and notifies each other user; a level above
        /// 100 shows only the tip; levels 1 to 100 change no view. At another seat, a positive
        /// level flashes the indicator and joins with the mic closed if not already joined; level 0
        /// just shows the view. Without an RTC prop, only firstRefresh acts.
        /// </summary>
        public void CheckMicrophoneProp(IEnumerable<Property> props, int seat, bool firstRefresh = false, long effectLevel = 0)
        {
            if (seat < 0)
            {
                return;
            }
            // This local shadows the static field, so the write below qualifies the field by class
            // name.
            var rtcProps = GetRtcPropsInProps(props);
            if (rtcProps.Any())
            {
                if (seat == 0)
                {
                    // RTC（新道具）
                    if (effectLevel > 100)
                    {
                        PushCommonTipView();
                    }
                    else if (effectLevel == 0)
                    {
                        ShowMicrophoneView(seat);
                        _propId = rtcProps.First().propId;
                        // 走到此处的 OnShow必定是自己拿到了 tickList内的效果，ownerName为自己，故此处eventTo为空
                        PushActionRtcTopic("OnShow", propId: _propId);
                        foreach (var username in OtherUsersName)
                        {
                            NotifyEvent("Notify", null, username);
                        }
                    }
                }
                else if (effectLevel > 0)
                {
                    // 对方开麦
                    UpdateMicAnim(seat, MicrophoneView.AnimType.Flashing);
                    if (!RtcRoomView.Joined)
                    {
                        JoinRoom(RoomId, false);
                    }
                }
                else
                {
                    ShowMicrophoneView(seat);
                }

                // Only the first matching prop is remembered for its owner, replacing any earlier
                // one.
                var rtcProp = rtcProps.First();
                if (rtcProp?.owner?.userName != null)
                {
                    RealTimeCommunicationCtrler.rtcProps[rtcProp.owner.userName] = rtcProp;
                }
            }
            else if (firstRefresh)
            {
                // At seat 0 the recorded prop and every seat's state are also dropped, so
                // NotifyEvent stops sending.
                HideMicrophoneView(seat);
                if (seat == 0)
                {
                    _propId = null;
                    micStates.Clear();
                }
            }
        }

        private void ShowMicrophoneView(int seat)
        {
            // The handlers capture seat, so each published view acts on its own seat when clicked
            // or disabled.
            App.viewModelPubsub.Publish(new Components.RTCService.MicrophoneView.Model
            {
                isShow = true,
                index = SeatToAngleIdx(seat),
                onClick = () =>
                {
                    // Outside a joinable room a click only shows a text notice and changes no
                    // state.
                    if (!CanJoinRoom)
                    {
                        App.viewModelPubsub.Publish(new TextHyperlinkView.Model("只有在房间内才可以聊天"));
                        return;
                    }
                    UpdateMicAnim(seat, MicrophoneView.AnimType.DOPunch);
                    var username = RoomDataAdapter.GetPlayerName(seat);
                    PushActionRtcTopic("OnClick", channelName: RoomId, eventTo: username);

                    // Target state is the inverse of the stored flag. The entry exists because
                    // SetState runs right after this view is published.
                    var muted = !micStates[seat].muted;
                    // For a remote seat, only that user's playback is toggled, and the state is
                    // recorded only when the mute call succeeds.
                    if (seat != 0)
                    {
                        if (RtcRoomView.MuteAudioStream(muted, local: false, username))
                        {
                            SetMuted(seat, muted);
                        }
                        return;
                    }
                    App.viewModelPubsub.Publish(new Components.HighlightEffect.Scripts.FeatureTip.Model
                    {
                        ID = "Microphone",
                        IsShow = false
                    });
                    // When joined, a successful local toggle is recorded and may schedule an
                    // auto-leave; a failed one leaves the room. When not joined, the click joins
                    // with the mic open.
                    if (RtcRoomView.Joined)
                    {
                        if (RtcRoomView.MuteAudioStream(muted, local: true))
                        {
                            SetMuted(seat, muted);
                            CheckIsNeedToLeaveRoom(muted);
                        }
                        else
                        {
                            App.viewModelPubsub.Publish(new RtcRoomView.Model { Join = false });
                        }
                    }
                    else
                    {
                        JoinRoom(RoomId, true);
                    }
                },
                onDisable = () =>
                {
                    // Disabling the local view leaves without clearing state and hides the
                    // microphone tip.
                    if (seat == 0)
                    {
                        LeaveRoom(false);
                        App.viewModelPubsub.Publish(new CommonTipView.Model()
                        {
                            tipType = CommonTipView.TipType.MicroPhone,
                            isShow = false,
                        });
                    }
                }
            });
            // A new seat 0 starts opened and muted, and other seats start closed and unmuted. A
            // known seat republishes its state.
            if (!micStates.ContainsKey(seat))
            {
                SetState(seat, seat == 0, seat == 0);
            }
            else
            {
                UpdateMicState(seat);
            }
            if (seat == 0)
            {
                RefreshWithCameraStatus(currentCameraStatus);
            }
        }

        /// <summary>
        /// Any call cancels the pending wait, so an unmute stops a scheduled leave. Only a mute
        /// outside a hyperlink join starts a new wait. After it, the room is left unless seat 0 is
        /// unmuted or some other seat is opened. For example, with seat 0 muted, seat 2 closed and
        /// seat 3 opened, the room stays joined.
        /// </summary>
        private async void CheckIsNeedToLeaveRoom(bool mute)
        {
            _autoLeaveCancellationTokenSource?.Cancel();
            if (joinedWithHyperlink == null && mute)
            {
                var cancellationTokenSource = new CancellationTokenSource();
                _autoLeaveCancellationTokenSource = cancellationTokenSource;
                await new InterruptibleWaitForSeconds(_autoLeaveSecond, cancellationTokenSource.Token);
                if (!cancellationTokenSource.IsCancellationRequested && micStates is { })
                {
                    var needToLeaveRoom = true;
                    foreach (var pair in micStates)
                    {
                        if (pair.Key == 0 ? !pair.Value.muted : pair.Value.opened)
                        {
                            needToLeaveRoom = false;
                            break;
                        }
                    }
                    if (needToLeaveRoom)
                    {
                        LeaveRoom(false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the join callback for one channel. When the local user joins through a hyperlink,
        /// each other participant is sent a join action. The joiner's view is then shown; for the
        /// local user, muted follows CanSpeak and OnJoin is published.
        /// </summary>
        private Action<string> OnJoin(string roomId)
        {
            return username =>
            {
                var isSelf = App.database.LoginUser.IsSameUser(username);
                if (isSelf && IsJoinedWithHyperlink)
                {
                    var participants = joinedWithHyperlink.Participants ?? Array.Empty<string>();
                    foreach (var p in participants)
                    {
                        // 通知除自身外的参与者加入
                        if (p != App.database.CurrentUsername)
                        {
                            NotifyPlayer(joinedWithHyperlink.RoomId, "rtc.action/join", p);
                        }
                    }
                }

                if (!UpdateView)
                {
                    return;
                }
                var seat = RoomDataAdapter.GetViewSeatIndex(username);
                if (seat < 0)
                {
                    return;
                }
                ShowMicrophoneView(seat);
                if (isSelf)
                {
                    SetMuted(seat, !RtcRoomView.CanSpeak);
                    PushActionRtcTopic("OnJoin", channelName: roomId);
                }
                else
                {
                    UpdateMicState(seat);
                }
            };
        }

        /// <summary>
        /// The local user leaving only marks seat 0 muted and publishes OnLeave. A remote user is
        /// marked closed and hidden, but the entry is kept.
        /// </summary>
        private Action<string> OnLeave(string roomId)
        {
            return username =>
            {
                if (!UpdateView)
                {
                    return;
                }
                var seat = RoomDataAdapter.GetViewSeatIndex(username);
                if (seat < 0)
                {
                    return;
                }
                if (App.database.LoginUser.IsSameUser(username))
                {
                    SetMuted(seat, true);
                    PushActionRtcTopic("OnLeave", channelName: roomId);
                }
                else
                {
                    SetOpened(seat, false);
                    HideMicrophoneView(seat);
                }
            };
        }

        /// <summary>
        /// Volume callback. It is ignored for the local user while seat 0 is muted, so a muted mic
        /// shows no speaking animation.
        /// </summary>
        private Action<string, uint> OnAudioVolume(string roomId)
        {
            return (username, volume) =>
            {
                if (!UpdateView)
                {
                    return;
                }
                if (App.database.LoginUser.IsSameUser(username)
                    && micStates.ContainsKey(0) && micStates[0].muted)
                {
                    return;
                }
                var seat = RoomDataAdapter.GetViewSeatIndex(username);
                if (seat < 0)
                {
                    return;
                }

                // A seat with no entry is skipped here. Receiving volume marks a remote
                // mic as opened.
                if (micStates.TryGetValue(seat, out var micState) && !micState.opened)
                {
                    SetOpened(seat, true);
                }

                // Scales the volume by 255, so for example 128 becomes about 0.502.
                var animParam = (float)volume / 255.0f;
                UpdateMicAnim(seat, MicrophoneView.AnimType.Speaking, animParam);

                // Throttles local OnSpeaking broadcasts. With the last one at 10000 ms, a call at
                // 15000 ms fails the strict comparison and one at 15001 ms sends.
                if (App.database.LoginUser.IsSameUser(username)
                    && _lastNotifyMs + _notifyIntervalMs < App.database.NowMsInPropSvr)
                {
                    _lastNotifyMs = App.database.NowMsInPropSvr;
                    foreach (var otherUserName in OtherUsersName)
                    {
                        NotifyEvent("OnSpeaking", roomId, otherUserName);
                    }
                }
            };
        }

        /// <summary>
        /// A mute closes the seat and schedules the auto-leave check. An unmute opens it and
        /// cancels any pending check.
        /// </summary>
        private Action<string, bool> OnMute(string roomId)
        {
            return (username, mute) =>
            {
                if (!UpdateView)
                {
                    return;
                }
                var seat = RoomDataAdapter.GetViewSeatIndex(username);
                if (seat < 0)
                {
                    return;
                }
                SetOpened(seat, !mute);
                CheckIsNeedToLeaveRoom(mute);
            };
        }

        /// <summary>
        /// Sends another client an EDN event carrying the room id, the action as a keyword and this
        /// client's silence flag, so the receiver inherits silent mode.
        /// </summary>
        private void NotifyPlayer(string rtcRoomId, string action, string user)
        {
            var silence = UpdateView ? "false" : "true";
            var actionResult = Edn.Parse("{:event/version 2,\r\n"
                + "                     :event/when-received [{:hyperlink/type    :hyperlink.type/real-time-communication\r\n"
                + "                                            :rtc/room-id        \"" + rtcRoomId + "\"\r\n"
                + "                                            :rtc/action         :" + action + "\r\n"
                + "                                            :rtc/silence?       " + silence + "\r\n"
                + "                                           }]}");
            ObservableHttp.ForceRun(
                ClientSendEventComm.SendEventToOtherClient(user, actionResult)
            );
        }

        /// <summary>
        /// The callbacks are built per channel so that they report this channel, and CanSpeak
        /// always returns the openMic captured here.
        /// </summary>
        private void JoinRoom(string channel, bool openMic)
        {
            App.viewModelPubsub.Publish(new RtcRoomView.Model()
            {
                ChannelName = channel,
                Join = true,
                CanSpeak = () => openMic,
                OnJoin = OnJoin(channel),
                OnLeave = OnLeave(channel),
                OnAudioVolume = OnAudioVolume(channel),
                OnMute = OnMute(channel),
            });
        }

        /// <summary>
        /// Static so that outside code can drop the room. clearState additionally hides every view
        /// and forgets all seat state and the prop.
        /// </summary>
        public static void LeaveRoom(bool clearState)
        {
            App.viewModelPubsub.Publish(new RtcRoomView.Model { Join = false });
            if (clearState)
            {
                ClearState();
            }
        }

        private static void ClearState()
        {
            _propId = null;
            // Views are hidden before clearing, because the keys are needed to know which seats to
            // hide.
            foreach (var k in micStates.Keys)
            {
                HideMicrophoneView(k);
            }
            micStates.Clear();
        }

        /// <summary>
        /// Seats with no entry publish nothing.
        /// </summary>
        private void UpdateMicState(int seat)
        {
            if (micStates.TryGetValue(seat, out var micState))
            {
                App.viewModelPubsub.Publish(new MicrophoneView.Model
                {
                    onlyUpdateView = true,
                    index = SeatToAngleIdx(seat),
                    opened = micState.opened,
                    muted = micState.muted
                });
            }
        }

        /// <summary>
        /// Unlike UpdateMicState, this publishes even for seats with no entry.
        /// </summary>
        private static void UpdateMicAnim(int seat, MicrophoneView.AnimType animType,
            float animParam = 0f)
        {
            App.viewModelPubsub.Publish(new MicrophoneView.Model
            {
                onlyUpdateView = true,
                index = SeatToAngleIdx(seat),
                animType = animType,
                animParam = animParam
            });
        }

        /// <summary>
        /// Builds the RTC action topic from the database plus these fields and publishes it on the
        /// global topics.
        /// </summary>
        private static void PushActionRtcTopic(string eventType,
            string channelName = null, string propId = null, string eventTo = null)
        {
            var messageData = ExtendGlobalDataCenter.BuildActionRtcTopic(App.database, eventType, channelName, propId: propId, eventTo: eventTo);
            App.Topics.Publish(messageData);
        }

        /// <summary>
        /// 给指定用户发送事件
        /// </summary>
        public static void NotifyEvent(string eventType, string channelName, string username)
        {
            // Sends only after an RTC prop has been recorded, and never to the current user.
            if (_propId != null && App.database.CurrentUsername != username)
            {
                PushActionRtcTopic(eventType, channelName, _propId, username);
            }
        }

        public static void HideMicrophoneView(int seat)
        {
            App.viewModelPubsub.Publish(new MicrophoneView.Model
            {
                isShow = false,
                index = SeatToAngleIdx(seat)
            });
        }

        /// <summary>
        /// A null input yields null. Otherwise the result keeps usable props that have a click
        /// interaction whose target is an RTC hyperlink.
        /// </summary>
        private static IEnumerable<Property> GetRtcPropsInProps(IEnumerable<Property> props)
        {
            if (props == null)
            {
                return null;
            }
            return props.Where(
                p => PropUseCtrler.IsValidToUse(p)
                && p.interactions?.Any(i => i.onClick is RealTimeCommunicationHyperlink) == true);
        }

        /// <summary>
        /// 通知刷新对方麦克风状态
        ///
        /// 用于对方点击开麦前、退出房间时
        /// </summary>
        public static void RefreshRtcProp(string username)
        {
            // Notifies first, then replays the stored prop through the latest instance at
            // effectLevel 0. For the current user that republishes OnShow and notifies the others
            // again.
            NotifyEvent("Notify", null, username);

            if (_newestInstant == null)
            {
                return;
            }

            if (!rtcProps.ContainsKey(username))
            {
                return;
            }

            var seat = username == App.database.CurrentUsername
                ? 0
                : RoomDataAdapter.GetViewSeatIndex(username);

            if (seat >= 0)
            {
                _newestInstant.CheckMicrophoneProp(new[] { rtcProps[username] }, seat);
            }
        }

        private static void PushCommonTipView()
        {
            // Skips the tip once the user has chosen not to see it again.
            if (PlayerArchiveHelper.instance().GetGlobalValue(App.database.CurrentUsername, _tipKey, false))
            {
                return;
            }

            App.viewModelPubsub.Publish(new CommonTipView.Model
            {
                tipType = CommonTipView.TipType.MicroPhone,
                isShow = true,
                onDontShowAgain = () =>
                {
                    PlayerArchiveHelper.instance().SetGlobalValue(App.database.CurrentUsername, _tipKey, true);
                    PushActionRtcTopic("TipDontShowAgain");
                },
                onIKnow = () => { PushActionRtcTopic("TipIKnow"); }
            });
        }

        /// <summary>
        /// Maps a view seat to the view's angle index using the app's seat model.
        /// </summary>
        private static int SeatToAngleIdx(int seat)
        {
            return TableUtils.ViewSeatToAngleIdx(TableUtils.AppSeatModel, seat);
        }
    }
}
