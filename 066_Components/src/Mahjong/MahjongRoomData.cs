/*
 * Holds mahjong room state shared by the controller and views. Small value types describe kongs,
 * melded groups and win entries. MahjongRoomData adds per-round flags to the room data, creates
 * MahjongRoomCharacter players and converts server seat indexes to seats relative to the local
 * player. restartGame resets the round fields and each mahjong player's round state, and
 * subclasses must override the tile-count properties.
 */
using Components;
using GameBase;
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace Mahjong
{
    public struct GangInfo
    {
        public int tileCode;
        public Type type;

        public enum Type
        {
            /// <summary>
            /// None is -1 so the real kinds start at 0.
            /// </summary>
            None = -1,
            AfterPeng=0,
            FromOthers,
            Hidden,
        }

        public GangInfo(int tileCode, Type type)
        {
            this.tileCode = tileCode;
            this.type = type;
        }
    }

    [Serializable]
    public class HandGroupInfo
    {
        public GroupType type;
        public int[] tileCodes;

        public HandGroupInfo(GroupType type, int[] tileCodes)
        {
            this.type = type;
            // Keeps the caller's array reference; no copy is made.
            this.tileCodes = tileCodes;
        }
    }

    public struct WinInfo
    {
        public string type;
        public int score;

        public WinInfo(string type, int score)
        {
            this.type = type;
            this.score = score;
        }
    }

    public class MahjongRoomData : RoomCommDataBase
    {
        public bool isQueueing;
        public int[] dicePoints;
        public int activeSeatIndex;
        public int actionTile;
        public bool isWinNone;
        public WindDirection winnerWind;
        public int[] winTileCodes;
        public bool isGameEnding;
        public bool hasDealedCards;
        public bool isGangPai;
        public bool skipBalance;

        /// <summary>
        /// -1 means there is no valid key; IsActionKeyValid and ResetActionKey both rely on this.
        /// </summary>
        public int actionKey = -1;
        public bool selfInteractive = true;

        /// <summary>
        /// True only when winnerWind's numeric value is non-negative; restartGame sets it to
        /// OnWall.
        /// </summary>
        public bool hasWinner => winnerWind >= 0;

        public bool IsActionKeyValid => actionKey >= 0;

        /// <summary>
        /// Both throw until a subclass overrides them, so reading them from a plain MahjongRoomData
        /// fails.
        /// </summary>
        public virtual int TotalTileCount => throw new NotImplementedException("必须在继承类中指定一副牌的数量");
        public virtual int RemainTileCount => throw new NotImplementedException("必须在继承类中指定发牌时保留的数量");

        //子类继承TGameRoomCharacter类
        protected override TGameRoomCharacter createUserWithBaseInfo(TCharacterBase baseUser)
        {
            var t = new MahjongRoomCharacter();
            // Reset first so the round fields start cleared, then copy base info when it is given.
            t.reset();
            if (baseUser != null)
            {
                t.assign(baseUser);
            }

            return t;
        }

        public void ResetActionKey()
        {
            actionKey = -1;
        }

        public override void restartGame()
        {
            base.restartGame();

            isQueueing = false;

            dicePoints = null;
            ResetActionKey();
            activeSeatIndex = 0;
            actionTile = 0;
            selfInteractive = true;
            isWinNone = false;
            isGameEnding = false;
            winnerWind = WindDirection.OnWall;
            hasDealedCards = false;
            winTileCodes = null;
            isGangPai = false;

            // Players that are not MahjongRoomCharacter are skipped.
            foreach (TCharacterBase player in m_UserList.m_List)
            {
                var mahjongRoomCharacter = (player as MahjongRoomCharacter);
                if (mahjongRoomCharacter != null)
                {
                    mahjongRoomCharacter.restartGame();
                }
            }
        }

        public MahjongRoomCharacter GetCharacterBySeatIndex(int seatIndex)
        {
            // Direct cast: null stays null, and a character of another type throws
            // InvalidCastException.
            return (MahjongRoomCharacter)getPlayerInfoBySeatIdx(seatIndex);
        }

        public T GetCharacterBySeatIndex<T>(int seatIndex) where T : MahjongRoomCharacter
        {
            return (T)getPlayerInfoBySeatIdx(seatIndex);
        }

        public IEnumerable<KeyValuePair<int, MahjongRoomCharacter>> ForeachCharacterBySeatIndex() => ForeachCharacterBySeatIndex<MahjongRoomCharacter>();

        public IEnumerable<KeyValuePair<int, T>> ForeachCharacterBySeatIndex<T>() where T : MahjongRoomCharacter
        {
            if (m_JoinedPlayerIdxsDic.Count == 0)
                yield break;

            // Lazy: each enumeration yields one pair per joined seat, keyed by seat index, with a
            // direct cast to T.
            foreach (var kv in m_JoinedPlayerIdxsDic)
            {
                var seatIndex = kv.Key;
                yield return new KeyValuePair<int, T>(kv.Key, (T)getPlayerInfoBySeatIdx(seatIndex));
            }
        }

        public void PrintJoinedPlayers()
        {
            PrettyLog.Log("Joined players: \n{0}", string.Join("\n", m_JoinedPlayerIdxsDic.Select(kv => string.Format("seat: {0}, index: {1}", kv.Key, kv.Value)).ToArray()));
        }

        public override TSeatType SeatIndexToSeatType(int seatIndex)
        {
            // Out-of-range indexes give seat type -1.
            if (seatIndex < 0 || seatIndex >= PlayerCount)
                return (TSeatType)(-1);

            var student = Utils.SeatIdxServer2Client(seatIndex);
            var teacher = Utils.SeatIdxServer2Client(m_SeatIdx);
            // The seat is relative to the local player, wrapped by the minimum player count. With
            // 4 players, client index 1 for the other player and 3 for self gives Repeat(-2, 4) =
            // 2.
            return (TSeatType)Mathf.Repeat(student - teacher, TOnlineGameInfos.instance().minPlayerCount);
        }

        /// <summary>
        /// Reuses the relative seat number as a wind, including -1 for out-of-range seats.
        /// </summary>
        public WindDirection SeatIndex2Wind(int remoteSeatIndex) => (WindDirection)(int)SeatIndexToSeatType(remoteSeatIndex);
    }
}
