/*
 * Reacts to game model events to load players' stored info and drive room-related views. On game
 * start, and on a friend game when another player enters, it subscribes to a data sync for all
 * named players. The results arrive with the elapsed time attached. StartGame's handler waits for
 * an optional server info display, pushes each player's joined model one frame apart, refreshes
 * halos, shows the host effect and preloads voice resources. The friend-game handler only pushes
 * playing models and refreshes halos. Seat enter and exit events also refresh or close the
 * real-time voice views.
 */
using System;
using System.Threading.Tasks;
using Common;
using Components.User;
using GameBase;
using System.Linq;
using Nornerio.Bamboo;
using Components.Avatar;
using Nornerio.CoreData.User;
using ViewComponents.Async;
using AppIntegrated;
using UniRx;
using UnityEngine;

namespace Components.UserStoreInfo
{
    public class UserStoreInfoModelController : GameModelControllerBase, IObserver<TimeInterval<UserData[]>>
    {
        IDisposable task;
        bool _isHistoryStart;

        /// <summary>
        /// The game argument is not consulted; only normal rooms are supported.
        /// </summary>
        public static bool IsSupport(string game, RoomType roomType)
        {
            return roomType == RoomType.NORMAL;
        }

        public override void EnterBalance(GameModelEvents.EnterBalance cmd, long receiveTimeTicks)
        {
        }

        public override void EnterHall(GameModelEvents.EnterHall cmd, long receiveTimeTicks)
        {
        }

        /// <summary>
        /// Entering a room disposes the pending sync subscription, so results from an earlier room
        /// are not delivered here.
        /// </summary>
        public override void EnterRoom(GameModelEvents.EnterRoom cmd, long receiveTimeTicks)
        {
            if (task != null)
            {
                task.Dispose();
            }

            if (cmd.IsBackFromBalance)
            {
                RoomStoredItems.HostRoomViewController.SetMyRoomView(m => this.SafePush(m, false));
            }
        }

        public override void EnterRoomOther(GameModelEvents.EnterRoomOther cmd, long receiveTimeTicks)
        {
            if (cmd.IsFriendGame)
            {
                // This runs for friend games, whether live or replayed from history.
                GetOrSyncUsersStoredInfo(cmd.IsInHistory, OnNext);
            }

            if (!cmd.IsInHistory)
            {
                // Real-time voice properties are refreshed only for live games, using the name of
                // the player in the entered seat.
                var player = RoomData.getPlayerInfoBySeatIdx(cmd.SeatIndex);
                GlobalScene.RealTimeCommunicationCtrler.RefreshRtcProp(player.m_Name);
            }
        }

        public override void ExitRoom(GameModelEvents.ExitRoom cmd, long receiveTimeTicks)
        {
            if (!cmd.IsInHistory)
            {
                var seatType = RoomData.SeatIndexToSeatType(cmd.SeatIndex);
                // When the bottom seat leaves, the whole voice room is left and the per-seat hide
                // is skipped. Any other seat only hides that seat's microphone view.
                if (seatType == TSeatType.stBottom)
                {
                    GlobalScene.RealTimeCommunicationCtrler.LeaveRoom(true);
                    return;
                }

                GlobalScene.RealTimeCommunicationCtrler.HideMicrophoneView((int) seatType);
            }
        }

        public override void ExitHall(GameModelEvents.ExitHall cmd, long receiveTimeTicks)
        {
        }

        public override void StartGame(TGameStartViewCmd cmd, long receiveTimeTicks)
        {
            // The flag is stored because the host view effect shown later needs it after the sync
            // completes.
            _isHistoryStart = cmd.IsInHistory;
            GetOrSyncUsersStoredInfo(cmd.IsInHistory, OnNextWithEffect);
        }

        void GetOrSyncUsersStoredInfo(bool isInHistory, Action<TimeInterval<UserData[]>> onNext)
        {
            // Empty seat names are filtered out before syncing. History games use
            // GetOrSyncUsersStoredInfo, while live games always call SyncUsersStoredInfo.
            var arr = Array.FindAll(RoomData.GetAllPlayersName, s => !String.IsNullOrEmpty(s));
            var sync = isInHistory
                ? App.dataUpdater.GetOrSyncUsersStoredInfo(arr)
                : App.dataUpdater.SyncUsersStoredInfo(arr);
            // TimeInterval pairs each emitted array with the time elapsed since the previous
            // emission, or since subscription for the first one. That interval is later passed to
            // the host view.
            this.task = sync.TimeInterval().Subscribe(onNext);
        }

        public void OnCompleted()
        {
            task = null;
        }

        public void OnError(Exception error)
        {
            DebugWrapper.LogErrorFormat("#UserStoreInfo# Got Data Error:{0}\n{1}", error.Message, error.StackTrace);
            task = null;
        }

        TSeatType UserNameToSeatType(string userName)
        {
            return RoomData.GetViewSeatIndex(userName);
        }

        void ShowPlayerJoinedEffect(UserPropInfo[] value, TimeSpan interval)
        {
            if (RoomStoredItems.HostRoomViewController.CanShowHostView())
            {
                // The label is built from the server name, the multiple, the room name and the
                // comma-joined player names.
                RoomStoredItems.HostRoomViewController.SetHostView(value, m => this.SafePush(m, false), UserNameToSeatType,
                    interval,
                    $"{RoomData.serverInfo.m_ServerName}.{RoomData.serverInfo.m_Multiple}.{RoomData.m_RoomName}:{Formatter.Format(RoomData.GetAllPlayersName, ", ")}",
                    _isHistoryStart, App.database.HighlightGameServerInfoWhenStartPlay);
            }
        }

        /// <summary>
        /// This is async void, so it runs on after the caller returns and its exceptions are not
        /// observed by the caller.
        /// </summary>
        public async void OnNextWithEffect(TimeInterval<UserData[]> data)
        {
            if (App.database.ShowGameServerInfoAndStartPlay != null)
            {
                await App.database.ShowGameServerInfoAndStartPlay;
            }

            var arr = data.Value;
            for (int i = 0; i < RoomData.PlayerCount; i++)
            {
                this.SafePush(RoomData.GetPlayerModel(i, Common.GameModel.PlayerModel.Status.Joined));
                // Awaiting a zero-second wait yields between pushes, so each player's joined model
                // is pushed on a separate step rather than all at once.
                await new WaitForSeconds(0.0f);
            }

            var infos = (arr.Select(u => u.UserInfo)).ToArray();
            HandleHalo(infos);

            ShowPlayerJoinedEffect(infos, data.Interval);

            // Distinct drops repeated (sex tag, region) pairs, so a voice set is preloaded once
            // even when several players share it. Each preload waits 0.1 seconds after the
            // previous one.
            var tags = arr.Select(u =>
            {
                var a = new TGameRoomCharacter() {m_Name = u.Username}.VoiceInfo;
                return (AppIntegrated.VoiceResourceManager.ToSexTag(a.sex), a.region.regionID);
            }).Distinct();
            foreach (var (tag, code) in tags)
            {
                await new WaitForSeconds(0.1f);
                AppIntegrated.VoiceResourceManager.PreloadVoiceResource(tag, code);
            }
        }

        /// <summary>
        /// Unlike OnNextWithEffect, this pushes models with the Playing status, all in one pass,
        /// and shows no host effect.
        /// </summary>
        public void OnNext(TimeInterval<UserData[]> data)
        {
            var arr = data.Value;
                
            for (int i = 0; i < RoomData.PlayerCount; i++)
            {
                this.SafePush(RoomData.GetPlayerModel(i, Common.GameModel.PlayerModel.Status.Playing));
            }

            var infos = (arr.Select(u => u.UserInfo)).ToArray();
            HandleHalo(infos);
        }

        AvatarCharacter sexToAvatarChr(TSex sex)
        {
            return sex switch
            {
                TSex.sxFemale => AvatarCharacter.femaleGeneric,
                TSex.sxMale => AvatarCharacter.maleGeneric,
                _ => AvatarCharacter.Unknown
            };
        }

        /// <summary>
        /// The callback pushes each halo model with the second SafePush argument set to true,
        /// unlike the room view pushes elsewhere in this class.
        /// </summary>
        void HandleHalo(UserPropInfo[] infos)
        {
            //同步刷新光环
            GamePropsStore.Scripts.Ctrler.HaloController.RefreshHalosAfterGameStart(infos, delegate(object m)
            {
                this.SafePush(m, true);
                return Task.CompletedTask;
            });
        }
    }
}
