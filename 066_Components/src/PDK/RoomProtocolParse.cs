/*
 * Turns server field lists into the message objects queued by the room. Each parser reads its
 * values from index 2 onward. Per-player arrays are sized by
 * TOnlineGameInfos.instance().minPlayerCount and filled in seat order. Int32.Parse throws on bad
 * text, and short lists throw on indexing, except where a parser checks the count first.
 */
using System;
using System.Collections.Generic;
using GameBase;
using Nornerio.Bamboo.Utils;

namespace PDK
{
    public class RoomProtocolParse
    {
        /// <summary>
        /// Seat is field 2; the cards run from field 3 to the end of the list.
        /// </summary>
        public static TDealedCardsMsg parseDealedCardsMsg(List<string> strList)
        {
            return new TDealedCardsMsg
            {
                seatIdx = Int32.Parse(strList[2]),
                cards = GameImport.stringListToCardNoArray(strList, 3)
            };
        }

        public static TRequestPlayCardsMsg parseRequestPlayCardsMsg(List<string> strList)
        {
            // Field 3 is a bool; fields 4 and 5 are kept as raw strings.
            return new TRequestPlayCardsMsg()
            {
                seatIdx = Int32.Parse(strList[2]),
                isFirstPlaying = SysImport.strToBool(strList[3]),
                mustHitCardsStr = strList[4],
                combinationsStr = strList[5]
            };
        }

        public static TPlayedCardsMsg parsePlayedCardsMsg(List<string> strList)
        {
            TPlayedCardsMsg msg = new TPlayedCardsMsg();

            msg.seatIdx = Int32.Parse(strList[2]);
            // A full play has fields 3 to 6. Shorter lists, such as those from passes, get empty
            // defaults, so cards is never null.
            if (strList.Count >= 7)
            {
                msg.cards = GameImport.stringToCardNoArray(strList[3]);
                msg.comb = GameImport.stringToCombination(strList[4]);
                msg.isBombSucc = SysImport.strToBool(strList[5]);
                msg.bombTarget = Int32.Parse(strList[6]);
            }
            else
            {
                msg.cards = new ChinesePokerAI.TCardNo[0];
                msg.comb = ChinesePokerAI.TCardCombination.cbUnknown;
                msg.isBombSucc = false;
                msg.bombTarget = -1;
            }
            return msg;
        }

        public static TRemainCardsCountMsg parseRemainCardsCountMsg(List<string> strList)
        {
            return new TRemainCardsCountMsg()
            {
                seatIdx = Int32.Parse(strList[2]),
                remainCount = Int32.Parse(strList[3])
            };
        }

        public static TRemainCardsMsg parseRemainCardsMsg(List<string> strList)
        {
            return new TRemainCardsMsg()
            {
                seatIdx = Int32.Parse(strList[2]),
                cards = GameImport.stringToCardNoArray(strList[3])
            };
        }

        public static TBaoPaiMsg parseBaoPaiMsg(List<string> strList)
        {
            return new TBaoPaiMsg
            {
                seatIdx = Int32.Parse(strList[2])
            };
        }

        public static TXiaYuMsg parseXiaYuMsg(List<string> strList)
        {
            TXiaYuMsg result = new TXiaYuMsg();
            result.moneyInfos = new TXiaYuMoneyInfo[TOnlineGameInfos.instance().minPlayerCount];
            for (int i = 0; i < result.moneyInfos.Length; i++)
            {
                result.moneyInfos[i].seatIndex = i;
                // Money is read in seat order from field 2, so seat i is field i + 2.
                result.moneyInfos[i].money = Int32.Parse(strList[i + 2]);
            }
            // The winner is the first seat with positive money. For example, money of -5, 10, -5
            // gives winnerIndex 1. If no seat is positive, winnerIndex keeps its default.
            foreach (TXiaYuMoneyInfo moneyInfo in result.moneyInfos)
            {
                if (moneyInfo.money > 0)
                {
                    result.winnerIndex = moneyInfo.seatIndex;
                    break;
                }
            }
            // Tax is read from field 5 only when the list has at least six entries; otherwise it
            // is 0.
            result.tax = strList.Count >= 6 ? Int32.Parse(strList[5]) : 0;
            return result;
        }

        public static TBombFanMsg parseBombFan(List<string> strList)
        {
            TBombFanMsg msg = new TBombFanMsg();
            msg.fans = new int[TOnlineGameInfos.instance().minPlayerCount];
            for (int i = 0; i < msg.fans.Length; i++)
            {
                msg.fans[i] = Int32.Parse(strList[i + 2]);
            }
            // The final flag depends only on the list having more than five entries.
            msg.final = strList.SafeLength() > 5;

            return msg;
        }

        public static TUpdateFanMsg parseUpdateFan(List<string> strList)
        {
            TUpdateFanMsg msg = new TUpdateFanMsg();
            // The array is jagged: each row is created on the first record that names that seat. A
            // list of five or fewer entries leaves every row null.
            msg.fans = new TUpdateFanMsg.SingleFan[TOnlineGameInfos.instance().minPlayerCount][];
            if (strList.Count > 5)
            {
                for (int i = 0; i < msg.fans.Length; i++)
                {
                    // An empty player field returns at once, which leaves later rows null and
                    // skips the gameFan pass.
                    if (string.IsNullOrEmpty(strList[i + 3]))
                        return msg;
                    // Each player field holds ';'-separated records. Each record has seven
                    // ','-separated values: bombFan, winSeatIndex, seatIndex, cardCount, betNum,
                    // isBaoPai and sumCardCount.
                    string[] _fans = strList[i + 3].Split(';');
                    for (int j = 0; j < _fans.Length; j++)
                    {
                        string[] _singleFan = _fans[j].Split(',');
                        // A record goes into the row of the seat it names, not the row of field
                        // position i. The row length is taken from the number of records in the
                        // field that first creates it.
                        int playerIndex = Int32.Parse(_singleFan[2]);
                        if (msg.fans[playerIndex] == null)
                            msg.fans[playerIndex] = new TUpdateFanMsg.SingleFan[_fans.Length];
                        msg.fans[playerIndex][j] = new TUpdateFanMsg.SingleFan()
                        {
                            bombFan = Int32.Parse(_singleFan[0]),
                            winSeatIndex = Int32.Parse(_singleFan[1]),
                            seatIndex = Int32.Parse(_singleFan[2]),
                            cardCount = Int32.Parse(_singleFan[3]),
                            betNum = Int32.Parse(_singleFan[4]),
                            isBaoPai = SysImport.strToBool(_singleFan[5]),
                            sumCardCount = Int32.Parse(_singleFan[6])
                        };
                    }
                }
                // For record j, a loser's sumCardCount moves from its gameFan to the winner's
                // record j. For example, seat 0 losing 4 to seat 2 gives -4 and +4. This pass
                // expects every row to be filled and the winner's row to hold a record at each j.
                for (int i = 0; i < msg.fans.Length; i++)
                    for (int j = 0; j < msg.fans[i].Length; j++)
                    {
                        msg.fans[i][j].isWin = msg.fans[i][j].seatIndex == msg.fans[i][j].winSeatIndex;
                        if (!msg.fans[i][j].isWin)
                        {
                            msg.fans[i][j].gameFan -= msg.fans[i][j].sumCardCount;
                            msg.fans[msg.fans[i][j].winSeatIndex][j].gameFan += msg.fans[i][j].sumCardCount;
                        }
                    }
            }
            return msg;
        }

        static WinFanInfo analyzeWinFanInfo(string data)
        {
            WinFanInfo info = new WinFanInfo();
            // The data string holds five ';'-separated values: seat, cardCount, betNum, isBaoPai
            // and sumCardCount.
            string[] winFanInfo = data.Split(';');
            info.seatIndex = Int32.Parse(winFanInfo[0]);
            info.cardCount = Int32.Parse(winFanInfo[1]);
            info.betNum = Int32.Parse(winFanInfo[2]);
            info.isBaoPai = SysImport.strToBool(winFanInfo[3]);
            info.sumCardCount = Int32.Parse(winFanInfo[4]);
            return info;
        }

        public static TGameCompletionInfos parseGameCompletionInfos(List<string> strList)
        {
            TGameCompletionInfos infos = new TGameCompletionInfos();
            infos.winFanInfos = new WinFanInfo[TOnlineGameInfos.instance().minPlayerCount];
            // The winner is field 2; the per-player info starts at field 3, in seat order.
            infos.winnerIdx = Int32.Parse(strList[2]);
            for (int i = 0; i < TOnlineGameInfos.instance().minPlayerCount; i++)
            {
                infos.winFanInfos[i] = analyzeWinFanInfo(strList[i + 3]);
                // The loop index, not the parsed seatIndex, is compared with the winner. Losers
                // get cardCount and sumCardCount negated, so a sumCardCount of 6 becomes -6.
                if (i != infos.winnerIdx)
                {
                    infos.winFanInfos[i].sumCardCount *= -1;
                    infos.winFanInfos[i].cardCount *= -1;
                }
            }
            return infos;
        }

        public static TUpdateAllPlayerCountdownMsg parseCountdownMsg(List<string> strList)
        {
            // After the first two entries, the fields come in triples. For example, 8 entries give
            // (8 - 2) / 3 = 2 countdowns, and any leftover entries are dropped by the integer
            // division.
            int listLen = (strList.Count - 2) / 3;
            var msg = new TUpdateAllPlayerCountdownMsg()
            {
                Countdowns = new TUpdatePlayerCountdownMsg[listLen]
            };
            for (int i = 0; i < listLen; i++)
            {
                // In each triple the seat comes first (2 + j), then the time (3 + j), then the
                // bank flag (4 + j).
                int j = 3 * i;

                msg.Countdowns[i] = new TUpdatePlayerCountdownMsg
                {
                    CountdownTimeMs = Int32.Parse(strList[3 + j]),
                    UsedBank = SysImport.strToBool(strList[4 + j]),
                    SeatIndex = Int32.Parse(strList[2 + j])
                };
            }

            return msg;
        }

        public static TContinuouslyDealerMsg parseContinuouslyDealerMsg(List<string> servData)
        {
            // Seat is field 2 and the dealer count is field 3.
            return new TContinuouslyDealerMsg
            {
                SeatIndex = Int32.Parse(servData[2]),
                DealerTimes = Int32.Parse(servData[3])
            };
        }
    }
}
