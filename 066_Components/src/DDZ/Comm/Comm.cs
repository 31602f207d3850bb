/*
 * Defines the messages exchanged with the game server for this card game. Req structs turn their
 * fields into an outgoing string list through CommHelper.Assemble. Resp structs fill their fields
 * in Parse by reading an incoming string list at fixed positions, and most start at index 2, so
 * indexes 0 and 1 are never read. Each struct carries its own CommHeader tag, and all of them name
 * the same "game.ddz.comm" event queue. Card lists are converted by GameImport helpers in both
 * directions. A missing entry makes the list indexer throw, and a non-numeric entry makes
 * int.Parse throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using GameBase;

namespace DDZ.Comm
{
    /// <summary>
    /// 请求列表
    /// </summary>
    public class Req
    {
        /// <summary>
        /// 叫分消息
        /// </summary>
        [CommHeader("<cg_JiaoFen_Select>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct JiaoFenSelect : GameBase.IRequest
        {
            public string roomId;
            public int seatIndex;
            public int score;

            /// <summary>
            /// The ticks argument is ignored. The struct itself is passed first, followed by the
            /// field values, and their order here is their order in the outgoing list.
            /// </summary>
            public List<string> Assemble(long ticks)
            {
                return CommHelper.Assemble(this, roomId, seatIndex, score);
            }
        }

        /// <summary>
        /// CG: 出牌消息
        /// </summary>
        [CommHeader("<cg_Da_Pai>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct DaPai : GameBase.IRequest
        {
            /// <summary>
            /// ToArray copies the card sequence, so later changes to the caller's collection do not
            /// alter the message. A null sequence throws here.
            /// </summary>
            public DaPai(string roomId, int seatIndex, IEnumerable<TCardNo> cards)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
                this.cards = cards.ToArray();
            }

            public string roomId;
            public int seatIndex;
            public TCardNo[] cards;

            public List<string> Assemble(long ticks)
            {
                // All cards are joined into one string by cardNoArrayToString, so only three
                // values follow the struct: room, seat and that string.
                return CommHelper.Assemble(this, roomId, seatIndex, GameImport.cardNoArrayToString(cards));
            }
        }

        /// <summary>
        /// CG: 不出牌
        /// </summary>
        [CommHeader("<cg_Null_Pai>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct NullPai : GameBase.IRequest
        {
            public string roomId;
            public int seatIndex;

            public NullPai(string roomId, int seatIndex)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
            }

            public List<string> Assemble(long ticks)
            {
                // Only room and seat are sent, so the header alone distinguishes this action from
                // DaoFan, which has the same payload.
                return CommHelper.Assemble(this, roomId, seatIndex);
            }
        }

        /// <summary>
        /// CG: 请求倒反
        /// </summary>
        [CommHeader("<cg_DaoFan>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct DaoFan : GameBase.IRequest
        {
            public string roomId;
            public int seatIndex;

            public DaoFan(string roomId, int seatIndex)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
            }

            public List<string> Assemble(long ticks)
            {
                return CommHelper.Assemble(this, roomId, seatIndex);
            }
        }
    }

    // 返回列表
    public class Resp
    {
        /// <summary>
        /// 发牌
        /// </summary>
        [CommHeader("<sg_Fa_Pai>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct FaPai : GameBase.IResponse
        {
            public int seatIndex;
            public TCardNo[] cards;

            /// <summary>
            /// The seat is read from index 2, and the cards are read by stringListToCardNoArray
            /// with a start index of 3 rather than from a single entry.
            /// </summary>
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                cards = GameImport.stringListToCardNoArray(strList, 3);
            }
        }


        //
        // 叫分相关
        //

        [CommHeader("<sg_JiaoFen_Select>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct JiaoFenSelect : IResponse
        {
            public int seatIndex; // 被选座位
            public int minScore; // 最低叫分(-1代表不叫)
            public bool canNotAskScore; // 是否可以不叫

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                minScore = int.Parse(strList[3]);
                // The flag arrives as an integer, and Convert.ToBoolean maps 0 to false and any
                // other value to true. For example, "1" gives true and "2" also gives true.
                canNotAskScore = Convert.ToBoolean(int.Parse(strList[4]));
            }
        }
        /// <summary>
        /// SG: 叫分
        /// </summary>
        [CommHeader("<sg_JiaoFen>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct JiaoFen : GameBase.IResponse
        {
            public int seatIndex;
            public int score;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                score = int.Parse(strList[3]);
            }
        }

        [CommHeader("<sg_JiaoFen_Result>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct JiaoFenResult : GameBase.IResponse
        {
            public int seatIndex;
            public int score;

            public void Parse(List<string> strList, long ticks)
            {
                // This message reads its seat and score from indexes 3 and 4, one position later
                // than JiaoFen, and index 2 is not read.
                seatIndex = int.Parse(strList[3]);
                score = int.Parse(strList[4]);
            }
        }


        //
        // 牌局过程
        //

        /// <summary>
        /// [SC]獲取底牌并设置庄家
        /// </summary>
        [CommHeader("<sg_Base_Pai_Get>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct BasePaiGet : GameBase.IResponse
        {
            public int seatIndex;
            public TCardNo[] cards;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                // Here all cards come packed in the single entry at index 3 and are split by
                // stringToCardNoArray, unlike FaPai, which spreads them over several entries.
                cards = GameImport.stringToCardNoArray(strList[3]);
            }
        }

        /// <summary>
        /// SG: 出牌选择
        /// </summary>
        [CommHeader("<sg_Da_Pai_Select>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct DaPaiSelect : GameBase.IResponse
        {
            public int seatIndex; // 被选座位
            public bool isLeader; // 主动出牌玩家
            public string[] playOptions;

            public bool CanPlay
            {
                // CanPlay is false when playOptions is null and when it is empty. Parse always
                // assigns playOptions, so after Parse only an empty option list makes it false.
                get { return this.playOptions != null && playOptions.Length > 0; }
            }

            // 有效的所有牌， 对应playOption
            public List<List<TPDKUCardNo>> ValidCards;

            /// <summary>
            /// This builds one ValidCards entry per play option in the same order, so ValidCards[i]
            /// holds the parsed cards of playOptions[i]. When playOptions is null, ValidCards keeps
            /// its previous value.
            /// </summary>
            private void ParseValidCards()
            {
                if (this.playOptions == null)
                    return;
                // The list is built in a local variable because a lambda inside a struct instance
                // method cannot capture this. The field is assigned only after the loop.
                var ValidCards = new List<List<TPDKUCardNo>>();
                playOptions.ForEach(x => ValidCards.Add(GameImport.strToUCardNoArray(x)));
                this.ValidCards = ValidCards;
            }

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                isLeader = SysImport.strToBool(strList[3]);
                //            取出可出牌型
                if (strList.Count >= 5)
                {
                    // All options come in the single entry at index 4, separated by '|'.
                    // RemoveEmptyEntries drops empty pieces, so "a||b|" yields two options, and an
                    // empty entry yields none, which makes CanPlay false.
                    playOptions = strList[4].Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    // A message with only four entries means there is nothing to play, which
                    // leaves CanPlay false and ValidCards empty.
                    playOptions = new string[0];
                }

                ParseValidCards();
            }
        }

        /// <summary>
        /// SG: 出牌
        /// </summary>
        [CommHeader("<sg_Da_Pai>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct DaPai : GameBase.IResponse
        {
            public int seatIndex;
            public TCardNo[] cards;
            public OutComboType comboType;
            public bool isBomb;
            public int bombedSeatIndex;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                cards = GameImport.stringToCardNoArray(strList[3]);
                // The integer is cast to OutComboType without any range check, so a value without
                // a named member is still stored.
                comboType = (OutComboType)int.Parse(strList[4]);
                isBomb = SysImport.strToBool(strList[5]);
                // Index 6 is read, so this message must have at least seven entries or Parse
                // throws.
                bombedSeatIndex = int.Parse(strList[6]);
            }
        }

        [CommHeader("<sg_Null_Pai>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct NullPai : GameBase.IResponse
        {
            public int seatIndex;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
            }
        }

        [CommHeader("<sg_Da_Pai_Result>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct DaPaiResult : GameBase.IResponse
        {
            /// <summary>
            /// Nothing is read, so the message carries meaning through its header alone.
            /// </summary>
            public void Parse(List<string> strList, long ticks)
            {
            }
        }

        /// <summary>
        /// 炸弹数
        /// </summary>
        [CommHeader("<sg_Bomb>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct Bomb : GameBase.IResponse
        {
            public int bombCount;

            public void Parse(List<string> strList, long ticks)
            {
                bombCount = int.Parse(strList[2]);
            }
        }


        /// <summary>
        /// 获取手牌
        /// </summary>
        [CommHeader("<sg_Hand_Pai>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct HandPai : GameBase.IResponse
        {
            public int seatIndex;
            public TCardNo[] handCards;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                handCards = GameImport.stringToCardNoArray(strList[3]);
            }
        }

        /// <summary>
        /// 手牌数量提示
        /// </summary>
        [CommHeader("<sg_CardCount_Hint>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct CardCount : GameBase.IResponse
        {
            public int seatIndex;
            public int cardCount;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                cardCount = int.Parse(strList[3]);
            }
        }

        /// <summary>
        /// SG：倒反选择
        /// 可通过发送 Req.DaoFan 来选择倒反开关
        /// </summary>
        [CommHeader("<sg_DaoFan_Select>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct DaoFanSelect : GameBase.IResponse
        {
            public int seatIndex;
            public DaoFanType type;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                type = (DaoFanType) int.Parse(strList[3]);
            }
        }

        /// <summary>
        /// SG：倒反
        /// </summary>
        [CommHeader("<sg_DaoFan>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct DaoFan : GameBase.IResponse
        {
            public int seatIndex;
            public DaoFanType type;
            public PlayerMultiplier[] playerMultipliers;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                type = (DaoFanType) int.Parse(strList[3]);
                // Exactly two multiplier slots are always produced. Slot i reads a seat and
                // multiplier pair starting at 4 + i*2, so slot 0 uses entries 4 and 5, and slot 1
                // uses entries 6 and 7.
                playerMultipliers = new PlayerMultiplier[2];
                int paramStartIndex = 4;
                for (int i = 0; i < playerMultipliers.Length; i++)
                {
                    var valueIndex = paramStartIndex + i * 2;
                    var param = new PlayerMultiplier();
                    // When the list ends before a pair starts, that slot gets seat -1 and
                    // multiplier 0. For example, a six-entry list fills slot 0 from entries 4 and
                    // 5 and leaves slot 1 at -1/0.
                    if (valueIndex >= strList.Count)
                    {
                        param.seatIndex = -1;
                        param.multiplier = 0;
                    }
                    else
                    {
                        param.seatIndex = int.Parse(strList[valueIndex]);
                        param.multiplier = int.Parse(strList[valueIndex + 1]);
                    }

                    playerMultipliers[i] = param;
                }
            }

            public struct PlayerMultiplier
            {
                public int seatIndex;
                public int multiplier;
            }
        }

        /// <summary>
        /// 牌局结束，并返回算分结果
        /// </summary>
        [CommHeader("<sg_Win_Fan>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct WinFan : GameBase.IResponse
        {
            public int dealerSeatIndex;
            public bool isDealerWin;
            public int askedScore;
            public int springMultiplier;
            public int bombMultiplier;
            public int[] playerScores; // 三个玩家的得分，下标是seatIndex

            public void Parse(List<string> strList, long ticks)
            {
                dealerSeatIndex = int.Parse(strList[2]);
                isDealerWin = SysImport.strToBool(strList[3]);
                askedScore = int.Parse(strList[4]);
                springMultiplier = int.Parse(strList[5]);
                bombMultiplier = int.Parse(strList[6]);
                // The three scores are stored by the seat number read from each pair, not by the
                // pair's position, and pairs start at index 7. For example, entries 7 to 12 of
                // "2","-4","0","8","1","-4" give playerScores {8,-4,-4}.
                playerScores = new int[3];
                int bufferStartIndex = 7;
                for (int i = 0; i < playerScores.Length; i++)
                {
                    var valueIndex = i * 2 + bufferStartIndex;
                    int seatIndex, score;
                    // A pair whose seat or score is not an integer is skipped, which leaves that
                    // seat's score at 0. The list must still reach index 12, and a seat outside 0
                    // to 2 throws IndexOutOfRangeException.
                    if (int.TryParse(strList[valueIndex], out seatIndex) && int.TryParse(strList[valueIndex + 1], out score))
                    {
                        playerScores[seatIndex] = score;
                    }
                }
            }
        }

        /// <summary>
        /// 封顶
        /// </summary>
        [CommHeader("<sg_FengDing>"), EventQueueMessage(GameEventType.Default, "game.ddz.comm")]
        public struct FengDing : GameBase.IResponse
        {
            public int seatIndex;

            public void Parse(List<string> strList, long ticks)
            {
                // The seat is read from index 2, like the other messages.
                seatIndex = int.Parse(strList[2]);
            }
        }
    }
}
