/*
 * Server messages for NCGZ, each bound by attributes to NCGZRoomComm.Channel and a header and
 * filled by its Parse method from a list of string fields. Most types read from position 2 onward;
 * DaPaiRoomColor reads position 1. UpdateScores and WinFan treat every field from position 2 as
 * one ';'-separated record. Numbers go through int.Parse, so a malformed field throws
 * FormatException and a short list throws ArgumentOutOfRangeException; beyond the record length
 * check in UpdateScores nothing is validated, and enum fields are plain casts that keep
 * out-of-range numbers.
 */
using ChinesePokerAI;
using GameBase;
using System;
using System.Collections.Generic;
using static GameBase.SysImport;
using static GameImport;

namespace NCGZ.Comm
{
    public class Resp
    {
        /// <summary>
        /// 发牌
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Fa_Pai>")]
        public struct FaPai : IResponse
        {
            public int seatIndex;
            public TCardNo[] cards; // 由服务端确认的牌张
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                // The card list starts at position 3 and is read with stringListToCardNoArray,
                // unlike the single-field stringToCardNoArray used by the other messages.
                cards = stringListToCardNoArray(strList, 3);
            }
        }
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Da_Pai_Select>")]
        public struct DaPaiSelect : IResponse
        {
            /// <summary>
            /// A character's position in this table is the TUCardNo value it decodes to; for
            /// example, 'T' sits at position 8 and becomes (TUCardNo)8.
            /// </summary>
            public static char[] pointTable = new[] { '-', '3', '4', '5', '6', '7', '8', '9', 'T', 'J', 'Q', 'K', 'A', '2', 'Y', 'Z' };
            public int seatIndex;
            public bool isRoundLeader;
            public TUCardNo[][] validCards;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                isRoundLeader = SysImport.strToBool(strList[3]);
                // Position 4 holds the allowed patterns separated by '|', one character per card,
                // so "33|T" yields a two-card pattern and a one-card pattern; an empty field still
                // yields one empty pattern, because Split returns a single empty string.
                string[] validCardsStrArray = strList[4].Split('|');
                validCards = new TUCardNo[validCardsStrArray.Length][];
                for (int i=0;i< validCardsStrArray.Length;i++)
                {
                    validCards[i] = Array.ConvertAll(validCardsStrArray[i].ToCharArray(), parsePoint);
                }
            }
            public static TUCardNo parsePoint(char c)
            {
                // The first matching position wins; a character not in the table becomes ucError
                // instead of throwing.
                int pos = Array.FindIndex(pointTable, (p) => p == c);
                if (pos < 0)
                    return TUCardNo.ucError;
                else
                    return (TUCardNo)pos;
            }
        }
        /// <summary>
        /// 打牌结果
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Da_Pai>")]
        public struct DaPai : IResponse
        {
            public int seatIndex;
            public ChinesePokerAI.TCardNo[] cards;
            public CardType cardType;//出牌类型
            public int dunCount;//墩数量
            public int kingCount;//大王数量
            public int score;//玩家该局最终得分，服务器分析倍率并计算后，将得分发给客户端
            //单轮倍率，黄色分数，也就是该轮墩数得分，不含炸弹炸墩得分
            public int roundScore;
            //剩余需分，该局总需分(100片)减去玩家本局得分，如果剩余需分小于下家的得分，那么，玩家出牌后，要提醒同门玩家，其该局已经过龙
            public int remainingScore;
            public void Parse(List<string> strList, long ticks)
            {
                // The fields sit at fixed positions 2 to 9, so a message with fewer fields throws
                // before the later values are set.
                seatIndex = int.Parse(strList[2]);
                cards= stringToCardNoArray(strList[3]);
                cardType = (CardType)int.Parse(strList[4]);
                dunCount =int.Parse(strList[5]);
                kingCount = int.Parse(strList[6]);
                score = int.Parse(strList[7]);
                roundScore = int.Parse(strList[8]);
                remainingScore = int.Parse(strList[9]);
            }
        }
        /// <summary>
        /// 结算时服务器推送其他玩家最后所有出牌情况
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Hand_Pai>")]
        public struct HandPai : IResponse
        {
            public int seatIndex;
            public TCardNo[] handCards;  //剩余的牌张
            public int score;           //如果打结束，得分，分析大倍率并算出得分
            public TCardNo[] scoreCards; //需扣除的牌
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                // Remaining hand and score cards each arrive as a single string field.
                handCards = stringToCardNoArray(strList[3]);
                score= int.Parse(strList[4]);
                scoreCards = stringToCardNoArray(strList[5]);
            }
        }
        /// <summary>
        /// 更新本轮墩和大王
        /// </summary>
        /// <summary>
        /// 玩家得分
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Update_Scores>")]
        public struct UpdateScores : IResponse
        {
            public struct Data
            {
                // 座位
                public int seatIndex;
                // 墩数量
                public int dunCount;
                // 大王数量
                public int jokerCount;
                // 新增得分
                public int gotScore;
            }
            public Data[] dataList;
            public void Parse(List<string> strList, long ticks)
            {
                // There is one slot per field after position 2; for example, 5 fields give 3
                // records, and exactly 2 fields give an empty array.
                int count = strList.Count - 2;
                dataList = new Data[count];
                for (int i = 2; i < strList.Count; i++)
                {
                    string[] subStrList = strList[i].Split(';');
                    // A record with fewer than four parts leaves its slot as a default Data of
                    // zeros, so slots still line up with field positions; extra parts are ignored.
                    if (subStrList.Length >= 4)
                    {
                        dataList[i - 2] = new Data
                        {
                            seatIndex = int.Parse(subStrList[0]),
                            dunCount = int.Parse(subStrList[1]),
                            jokerCount = int.Parse(subStrList[2]),
                            gotScore = int.Parse(subStrList[3])
                        };
                    }
                }
            }
        }
        /// <summary>
        /// 过门
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Null_Pai>")]
        public struct QiPai : IResponse
        {
            public int seatIndex;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
            }
        }
        /// <summary>
        /// 服务端本轮结束，推送本轮结算的数据
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Da_Pai_Result>")]
        public struct DaPaiResult : IResponse
        {
            public int maxSeatIndex;//本轮最大的玩家座位号
            public int gotScore;    //本轮结算的分
            public TCardNo[] pickedCards; //本轮结算的牌张
            public void Parse(List<string> strList, long ticks)
            {
                maxSeatIndex= int.Parse(strList[2]);
                gotScore = int.Parse(strList[3]);
                pickedCards = stringToCardNoArray(strList[4]);
            }
        }
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_CardCount_Hint>")]
        public struct CardCountHint : IResponse
        {
            public int seatIndex;
            public int cardCount;
            public WinGrade grade;
            public void  Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                cardCount = int.Parse(strList[3]);
                // The grade is cast without a range check.
                grade = (WinGrade)int.Parse(strList[4]);
            }
        }
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<s_PaiRoom_Color>")]
        public struct DaPaiRoomColor : IResponse
        {
            public RoomColor roomColor;
            public void Parse(List<string> strList, long ticks)
            {
                // Unlike the other messages, this value is read from position 1.
                roomColor = (RoomColor)int.Parse(strList[1]);
            }
        }
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<sg_Win_Fan>")]
        public struct WinFan : IResponse
        {
            public struct Data
            {
                // 座位
                public int seatIndex;
                public PlayerGameData gameData;
            }
            public Data[] dataList;
            public void Parse(List<string> strList, long ticks)
            {
                // No length check here: each record needs at least ten ';'-separated parts, or
                // indexing throws IndexOutOfRangeException.
                dataList = new Data[strList.Count - 2];
                for (int i = 2; i < strList.Count; i++)
                {
                    string[] subStrList = strList[i].Split(';');
                    // Each record starts from a PlayerGameData built from PlayerGameData.Empty,
                    // with the listed fields set over it. baseScore is stored negated, so a field
                    // of 5 becomes -5.
                    dataList[i - 2] = new Data
                    {
                        seatIndex = int.Parse(subStrList[0]),
                        gameData = new PlayerGameData(PlayerGameData.Empty)
                        {
                            grade = (WinGrade)int.Parse(subStrList[1]),
                            gotScore = int.Parse(subStrList[2]),
                            jokerCount = int.Parse(subStrList[3]),
                            jokerScore = int.Parse(subStrList[4]),
                            dunCount = int.Parse(subStrList[5]),
                            dunScore = int.Parse(subStrList[6]),
                            gradeScore = int.Parse(subStrList[7]),
                            baseScore = -int.Parse(subStrList[8]),
                            totalScore = int.Parse(subStrList[9])
                        }
                    };
                }
            }
        }
    }
}
