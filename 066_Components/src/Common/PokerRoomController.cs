/*
 * Drives the poker room's view from server messages, pushing view models through
 * PushMsgToSendQueue or PushToView. It enables the exit button at init and disables it when the
 * game starts, and it turns server countdowns into expire times on Unity's unscaled clock. It also
 * tracks each seat's server delegate flag and locks the local hand while that player is delegated.
 * Player panels, the dealer flag and dealt cards are built from the room data, cast to
 * RoomDataType and PokerRoomCharacter.
 */
using System;
using Nornerio.Bamboo.PubSub;
using ChinesePokerAI;
using GameBase;
using Common.GameModel.Flag;
using Components.PlayerInfo;
using Components.Card;
using DG.Tweening;
using SDH.View;

namespace Common
{
    public abstract class PokerRoomController<RoomDataType> : RoomControllerBase  where RoomDataType : RoomCommDataBase
    {
        #region 基类重载

        /// <summary>
        /// Casts the base room data and throws InvalidCastException if it is not a RoomDataType.
        /// </summary>
        public new RoomDataType RoomData
        {
            get { return (RoomDataType)m_CommDataBase; }
        }

        /// <summary>
        /// Returns null when the seat is empty or its character is not a PokerRoomCharacter.
        /// </summary>
        protected PokerRoomCharacter getPlayerInfoBySeatIdx(int seatIndex)
        {
            return m_CommDataBase.getPlayerInfoBySeatIdx(seatIndex) as PokerRoomCharacter;
        }

        public override void init(bool isSingleGame)
        {
            base.init(isSingleGame);
            UpdateToolBar(true);
        }

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            base.didReceiveGameStarted(msg, receiveTimeTicks);
            UpdateToolBar(false);
        }

        public override void didReceiveUpdateAllPlayerCountdown(TUpdateAllPlayerCountdownMsg msg, long receiveTimeTicks)
        {
            // The delay is the time since the message arrived, measured before the base call, and
            // it is subtracted from each countdown.
            int delay = (int)SysImport.ticksRoundToMilliseconds(DateTime.Now.Ticks - receiveTimeTicks);
            base.didReceiveUpdateAllPlayerCountdown(msg, receiveTimeTicks);
            CountdownModel model = new CountdownModel();
            model.expireTimeList = new float[msg.Countdowns.Length];
            model.gameType = AppController.GameType;
            model.SeatModel = RoomCommDataBase.GetRoomSeatModel();
            for (int i = 0; i < msg.Countdowns.Length; i++)
            {
                TUpdatePlayerCountdownMsg item = msg.Countdowns[i];
                TSeatType seat = RoomData.SeatIndexToSeatType(item.SeatIndex);
                // E.g. 15000 ms with a 200 ms delay leaves 14.8 s, which is added to the current
                // unscaled time to give an absolute expire time.
                float timeLeft = (item.CountdownTimeMs - delay) / 1000f;
                float expireTime = UnityEngine.Time.unscaledTime + timeLeft;
                // Indexed by seat type rather than seat index, so the view sees seats relative to
                // the local player.
                model.expireTimeList[(int)seat] = expireTime;
                model.tip = RoomData.CountdownTip;
            }

            RoomData.CurrentPokerCountdownSeatType = model.GetActiveSeatAndTime().seat;

            PushMsgToSendQueue(model);
        }

        /// <summary>
        /// 工具栏
        /// </summary>
        protected virtual void UpdateToolBar(bool canExit)
        {
            PushMsgToSendQueue(new RoomToolBarView.Model
            {
                canExitRoom = canExit,
                onExitRoom = null,
            });
        }

        // 收到托管请求通知
        public override void didReceiveServerDelegate(TPlayerDelegateMsg msg, long receiveTimeTicks)
        {
            TGameRoomCharacter info = RoomData.getPlayerInfoBySeatIdx(msg.SeatIndex);
            if (info != null)
                info.m_IsInSvrDelegate = msg.IsDelegate;

            // Only the local player's hand is locked or unlocked; other seats just have their
            // flags updated.
            if (msg.SeatIndex == selfSeatIdx)
            {
                GAImportRoom.DelegatePlaying(isInDelegate);
                if (msg.IsDelegate)
                {
                    SetCardInteraction(false);
                }
                else
                {
                    SetCardInteraction(true);
                }
            }

            UpdateDelegatePlaying();
            UpdatePlayerStatusFlags();
        }

        protected void UpdateDelegatePlaying(bool forceStartUpdate = false)
        {
            // Filled by seat type, so every seat type value must be below PlayerCount.
            bool[] isDelegated = new bool[RoomData.PlayerCount];
            for (int idx = 0; idx < RoomData.PlayerCount; idx++)
            {
                TGameRoomCharacter character = RoomData.getPlayerInfoBySeatIdx(idx);
                TSeatType seatType = RoomData.SeatIndexToSeatType(idx);
                isDelegated[(int)seatType] = character.m_IsInSvrDelegate;
            }

            // Cancelling from the view sends a request to turn delegation off.
            Action cancel = () =>
            {
                this.requireCancelDelegate(new TRequestDelegateMsg() { IsDelegate = false }, 0);
            };

            // Animations play only when forceStartUpdate is true.
            bool skipAnim = !forceStartUpdate;
            var model = new DelegatePlayingModel
            {
                isDelegated = isDelegated,
                onCancel = cancel,
            };

            // While the local player is delegated, the delegate group is hidden and the played
            // card history is cleared.
            if (model.IsSelfDelegated)
            {
                PushToView(new DelegateShowHideGroupView.Model { isShow = false }, skipAnim);
                PushToView(new CardHistoryView.Model { isClearHistoryCard = true }, skipAnim);
            }
            else
            {
                PushToView(new DelegateShowHideGroupView.Model { isShow = true }, skipAnim);
            }

            PushToView(model, skipAnim);
        }

        void SetCardInteraction(bool acceptInteraction)
        {
            // Changes only the ban-interaction flag of the hand area and leaves the shown cards as
            // they are.
            PushToView(new CardSelectModel
            {
                cardArea = CardAreaType.Hand,
                cardAreaIndex = 0,
                banInteract = !acceptInteraction,
                onlyRefreshBanInteract = true,
            });
        }

        protected virtual void UpdateRoomPlayers(bool isFakeDealer, bool hideSelfInfo, Action<int, PlayerInfoModel> playerDataHandler = null
            , bool populateChanges = false)
        {
            var model = new RoomPlayersModel();
            for (int idx = 0; idx < RoomData.PlayerCount; idx++)
            {
                TGameRoomCharacter info = RoomData.getPlayerInfoBySeatIdx(idx);
                // Empty seats and viewers get no entry in the model.
                if (info != null && !RoomData.getIsViewer(idx))
                {
                    TSeatType seatType = RoomData.SeatIndexToSeatType(idx);
                    var playerModel = new PlayerInfoModel
                    {
                        seat = seatType,
                        info = info.MakeInfoViewModel(),
                        changes = populateChanges ? info.MakeInfoChangesModel(seatType) : null,
                    };
                    // With a fake dealer or a negative maker seat, the dealer flag is left alone;
                    // otherwise UpdateDealer is pushed again for each listed player.
                    if (RoomData.m_MakerSeatIdx >= 0 && !isFakeDealer)
                    {
                        playerModel.info.IsDealer = (idx == RoomData.m_MakerSeatIdx);
                        UpdateDealer();
                    }

                    if (idx == selfSeatIdx)
                        playerModel.info.IsFadedOut = hideSelfInfo;

                    // Ready marks show only before the game starts.
                    playerModel.info.IsReady = info.m_Ready && !isGameStarted;

                    if (playerDataHandler != null)
                    {
                        // The handler runs after the defaults are set, so it can override any of
                        // them.
                        playerDataHandler(idx, playerModel);
                    }

                    // Unlike the countdown and delegate arrays, players are indexed by seat index.
                    model.players[idx] = playerModel;

                    if (!string.IsNullOrEmpty(playerModel.info.Name))
                    {
                        PrettyLog.Log("[{0}] info.consortia: {1}, raw.consortia: {2}"
                            , playerModel.info.Name
                            , playerModel.info.ConsortiaName
                            , info.m_Consortia.Name);
                    }
                }
            }

            PushMsgToSendQueue(model);
        }

        protected virtual void UpdateDealer()
        {
            // The flag carries the maker's seat type and the RoomData.m_MakerTimes value.
            PushToView(new DealerFlag((int)RoomData.SeatIndexToSeatType(RoomData.m_MakerSeatIdx), true, RoomData.m_MakerTimes));
        }

        protected virtual void DealCardsToPlayer(int seatIndex, TCardNo[] cards)
        {
            // Empty seats and non-poker characters are skipped, and addCards ignores null or empty
            // arrays.
            PokerRoomCharacter player = getPlayerInfoBySeatIdx(seatIndex);
            if (player != null)
            {
                player.addCards(cards);
            }
        }
        #endregion
    }
}
