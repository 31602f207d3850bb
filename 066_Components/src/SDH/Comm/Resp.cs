/*
 * Defines the SDH room's server messages as structs, each tagged with a header string and the room
 * channel; SDHRoomComm registers them all by type. Every Parse reads its fields from index 2
 * onward of the split message list. Card fields are converted with GameImport helpers and booleans
 * with strToBool. Optional trailing fields are checked against the list count and get a default
 * when absent; no parser uses the ticks argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameBase;
using ChinesePokerAI;
using ChinesePokerAI.SDH;
using UnityEngine.UI;

namespace SDH.Comm
{
    public class Resp
    {
        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Fa_Pai>")]
        public struct FaPai : IResponse
        {
            public int seatIndex;
            public TCardNo[] cards;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                // The card numbers are taken from every list element from index 3 onward, while
                // the other messages read cards from a single string.
                cards = GameImport.stringListToCardNoArray(strList, 3);
            }
        }
       
        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_JiaoFen_Select>")]
        public struct JiaoFenSelect : IResponse
        {
            public int seatIndex;
            public bool mustBid;
            public int maxScore;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                mustBid = strList[3].strToBool();
                maxScore = int.Parse(strList[4]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_JiaoFen>")]
        public struct JiaoFen : IResponse
        {
            public int seatIndex;
            public int score;
            /// <summary>
            /// A bid score of 0 counts as a pass.
            /// </summary>
            public bool isPass { get { return score == 0; } }
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                score = int.Parse(strList[3]);
            }
        }
        
        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_JiaoFen_Result>")]
        public struct JiaoFenResult : IResponse
        {
            public int dealerSeatIndex;
            public int score;
            public int multiplier;
            public void Parse(List<string> strList, long ticks)
            {
                dealerSeatIndex = int.Parse(strList[2]);
                score = int.Parse(strList[3]);
                // The multiplier field is optional; -1 marks that it was not sent.
                if(strList.Count >= 5)
                {
                    multiplier = int.Parse(strList[4]);
                }
                else
                {
                    multiplier = -1;
                }
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Base_Pai_Get>")]
        public struct BasePaiGet : IResponse
        {
            public int seatIndex;
            public TCardNo[] cards;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                cards = GameImport.stringToCardNoArray(strList[3]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Base_Pai_Get_Show>")]
        public struct BasePaiGetShow : IResponse
        {
            public int seatIndex;
            public TCardNo[] originalCards;
            public TCardNo[] userPutCards;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                // The two card lists are read from separate fields, indices 3 and 4.
                originalCards = GameImport.stringToCardNoArray(strList[3]);
                userPutCards = GameImport.stringToCardNoArray(strList[4]);
            }
        }
        
        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Base_Pai>")]
        public struct BasePai : IResponse
        {
            public int seatIndex;
            public TCardNo[] cards;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                cards = GameImport.stringToCardNoArray(strList[3]);
            }
        }
        
        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_JiaoZhu_Select>")]
        public struct JiaoZhuSelect : IResponse
        {
            public int seatIndex;
            
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_JiaoZhu>")]
        public struct JiaoZhu : IResponse
        {
            public int seatIndex;
            public TCardHostType hostType;
            
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                // The numeric field is cast straight to TCardHostType with no range check.
                hostType = (TCardHostType)int.Parse(strList[3]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_GiveUp_Allow>")]
        public struct GiveUpAllow : IResponse
        {
            public int seatIndex;
            public bool isAllowed;
            
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                isAllowed = strList[3].strToBool();
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_GiveUp>")]
        public struct GiveUp : IResponse
        {
            public int seatIndex;
            
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Da_Pai_Select>")]
        public struct DaPaiSelect : IResponse
        {
            public int seatIndex;
            public int round;
            public bool isRoundLeader;
            public TCardHostType requiredType;
            public int requiredCount;
            public TCardNo[] requiredCards;
            public CardsBundle[] legalPairs;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                round = int.Parse(strList[3]);
                isRoundLeader = strList[4].strToBool();
                // For a round leader the message stops here, so requiredType, requiredCount,
                // requiredCards and legalPairs keep their defaults, and legalPairs stays null.
                if (isRoundLeader) return;
                requiredType = (TCardHostType)int.Parse(strList[5]);
                requiredCount = int.Parse(strList[6]);
                // requiredCards stays null when the eighth field is absent.
                if(strList.Count>=8)
                {
                	requiredCards=GameImport.stringToCardNoArray(strList[7]);
                }
                if (strList.Count >= 9 && !string.IsNullOrEmpty(strList[8]))
                {
                    // Groups are separated by commas and each group's card numbers by semicolons,
                    // with empty parts dropped, so "3;5;,7" gives the groups [3,5] and [7].
                    var groups = strList[8].Split(',');
                    legalPairs = new CardsBundle[groups.Length];
                    for(var i = 0; i < legalPairs.Length;i++)
                    {
                        var g = groups[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => int.Parse(s))
                            .Cast<TCardNo>()
                            .ToArray();
                        // A group shorter than requiredCount is topped up with requiredCards only
                        // when that exactly fills the count. For example, with requiredCount 3 and
                        // one required card, a two-card group becomes three cards, while a
                        // one-card group stays as it is.
                        if (g.Length < requiredCount && g.Length + requiredCards.Length == requiredCount)
                        {
                            g = g.Add(requiredCards); //带不到牌时，主牌全带
                        }
                        legalPairs[i] = new CardsBundle(g);
                    }
                }
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Da_Pai_Error>")]
        public struct DaPaiError : IResponse
        {
            public int seatIndex;
            public int round;
            public TCardNo[] requestedCards;
            public TCardNo[] acceptedCards;
            public int penaltyScore;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                round = int.Parse(strList[3]);
                requestedCards = GameImport.stringToCardNoArray(strList[4]);
                acceptedCards = GameImport.stringToCardNoArray(strList[5]);
                penaltyScore = int.Parse(strList[6]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Da_Pai>")]
        public struct DaPai : IResponse
        {
            public int seatIndex;
            public int round;
            public int winnerSeatIndex;
            public TCardNo[] cards;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                round = int.Parse(strList[3]);
                winnerSeatIndex = int.Parse(strList[4]);
                cards = GameImport.stringToCardNoArray(strList[5]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Da_Pai_Result>")]
        public struct DaPaiResult : IResponse
        {
            public int round;
            public int winnerSeatIndex;
            public bool isScored;
            public TCardNo[] scoredCards;
            public void Parse(List<string> strList, long ticks)
            {
                round = int.Parse(strList[2]);
                winnerSeatIndex = int.Parse(strList[3]);
                isScored = strList[4].strToBool();
                // scoredCards stays null when the sixth field is absent, whatever isScored says.
                if (strList.Count >= 6)
                    scoredCards = GameImport.stringToCardNoArray(strList[5]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Dig_Pai_Result>")]
        public struct DigPaiResult : IResponse
        {
            public int winnerSeatIndex;
            public bool isScored;
            public TCardNo[] scoredCards;
            public int multiplier;
            public TCardNo[] baseCards;
            public void Parse(List<string> strList, long ticks)
            {
                winnerSeatIndex = int.Parse(strList[2]);
                isScored = strList[3].strToBool();
                scoredCards = GameImport.stringToCardNoArray(strList[4]);
                multiplier = int.Parse(strList[5]);
                baseCards = GameImport.stringToCardNoArray(strList[6]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Achievement>")]
        public struct Achievement : IResponse
        {
            public int earnedScore;
            public ScoreRank rank;
            public void Parse(List<string> strList, long ticks)
            {
                earnedScore = int.Parse(strList[2]);
                rank = (ScoreRank)int.Parse(strList[3]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Advance_Balance>")]
        public struct AdvanceBalance : IResponse
        {
            /// <summary>
            /// The header alone carries this message; there are no fields to read.
            /// </summary>
            public void Parse(List<string> strList, long ticks)
            {
            
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_ZhuInfo>")]
        public struct ZhuInfo : IResponse
        {
            public int seatIndex;
            public int hostCount;
            public int hostPairCount;
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                hostCount = int.Parse(strList[3]);
                hostPairCount = int.Parse(strList[4]);
            }
        }
        
        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_ChongGuan>")]
        public struct ChongGuan : IResponse
        {
            public int seatIndex;
            public int level;
            public TCardNo[] cards;
            public long[] moneyChanges;       //本局各玩家的瓜子变化，顺序对应座位
            public int tax;             //税收部分
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                level = int.Parse(strList[3]);
                cards = GameImport.stringToCardNoArray(strList[4]);
                // Per-seat money changes are separated by semicolons; tax keeps 0 when the seventh
                // field is absent.
                moneyChanges = strList[5].Split(';').Select(s => long.Parse(s)).ToArray();
                if (strList.Count > 6)
                    tax = int.Parse(strList[6]);
            }
        }

        [EventQueueMessage("", SDHRoomComm.Channel)]
        [CommHeader("<sg_Win_Fan>")]
        public struct WinFan : IResponse
        {
            public int dealerSeatIndex;
            public int bidScore;
            public bool isGivenUp;
            public int earnedScore;
            public ScoreRank rank;
            public int[] delegatedSeatIndices;
            public int level;
            public void Parse(List<string> strList, long ticks)
            {
                dealerSeatIndex = int.Parse(strList[2]);
                bidScore = int.Parse(strList[3]);
                isGivenUp = strList[4].strToBool();
                earnedScore = int.Parse(strList[5]);
                rank = (ScoreRank)int.Parse(strList[6]);
                if (strList.Count >= 8)
                {
                    // delegatedSeatIndices stays null when the field is missing or holds only
                    // empty parts.
                    var strs = strList[7].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strs.Length > 0)
                        delegatedSeatIndices = strs.Select(s => int.Parse(s)).ToArray();
                }
                // level is -1 when the ninth field is not sent.
                if (strList.Count >= 9)
                {
                    level = int.Parse(strList[8]);
                }
                else
                    level = -1;
                
            }
        }
    }

}
