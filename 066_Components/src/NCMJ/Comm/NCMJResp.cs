/*
 * Defines the NCMJ server messages and the room connection that registers them. Each nested struct
 * carries a comm header and the game.ncmj.comm channel, and its Parse fills fields from fixed
 * positions of a split message. Compound items are split on ';' with empty pieces dropped. A short
 * list or a non-numeric item throws from indexing or int.Parse. NCMJRoomComm registers every
 * response type in NCMJResp once a dispatcher exists, and first turns off action keys on both
 * message base types.
 */
using Mahjong;
using System;
using System.Collections.Generic;
using GameBase;
using Mahjong.Balance;
using System.Linq;
using PHZ;

namespace NCMJ.Comm
{
    public class NCMJResp : Mahjong.Messages.Resp 
    {
        //这个信号在出完骰子后触发
        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_Dice_Drop>")]
        public struct DiceDrop : IResponse
        {
            public int seatIndex;
            public int[] dicePoints; 

            /// <summary>
            /// Reads the seat from position 2 and the two dice from positions 3 and 4; positions 0
            /// and 1 are not read.
            /// </summary>
            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                dicePoints = new int[2] { int.Parse(strList[3]), int.Parse(strList[4]) };
            }
        }

        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_Win_Fan>")]
        public struct WinFan : IResponse
        {
            // 座位index
            public int seatIndex;

            // 番数
            public int baseScore;

            // 赢的分数
            public int[] winScores;

            // 胡牌的类型, 也用来计算胡牌类型的番数字符串
            public WinStyleInfo[] winStyleInfos;


            public void Parse(List<string> strList, long ticks)
            {
                // Position 2 is skipped. Position 4 is a ';' list, so "3;-1;-1;-1" gives
                // [3,-1,-1,-1].
                seatIndex = int.Parse(strList[1]);
                baseScore = int.Parse(strList[3]);
                winScores = strList[4].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x)).ToArray();
                // Every item from position 5 on is one win style, so a 7-item list gives two
                // styles and a 5-item list gives none.
                winStyleInfos = new WinStyleInfo[strList.Count - 5];
                for (int i = 5; i < strList.Count; i++)
                {
                    var infos = strList[i].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    var info = new WinStyleInfo()
                    {
                        raw = infos[0],
                        name = MapMingTang.FriendlyName(infos[0]),  // 转换为中文名
                    };
                    // 这只计算番数
                    string score = "";
                    // Turns the tokens after the style name into fan text. "*" becomes ×, "+"
                    // stays +, and other tokens are copied, each with a leading space, so
                    // "X;2;*;2" builds " 2 × 2".
                    for (int j = 1; j < infos.Length; j++)
                    {
                        if (infos[j] == "*") score += " ×";
                        else if (infos[j] == "+") score += " +";
                        else score += " " + infos[j];
                    }
                    // Every style needs at least one token after its name, because Substring(1) on
                    // an empty score throws.
                    info.score = score.Substring(1); // 去掉第一位的空

                    winStyleInfos[i - 5] = info;
                }
            }
        }

        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_Jing>")]
        public struct Jing : IResponse
        {
            public int zhengJingCode;
            public int fuJingCode;

            public void Parse(List<string> strList, long ticks)
            {
                // The main jing comes from position 2 and the secondary jing from position 3.
                zhengJingCode = int.Parse(strList[2]);
                fuJingCode = int.Parse(strList[3]);
            }
        }

        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_XiaJing>")]
        public struct XiaJing : IResponse
        {
            public int xiaZhengJingCode;
            public int xiaFuJingCode;

            public void Parse(List<string> strList, long ticks)
            {
                xiaZhengJingCode = int.Parse(strList[2]);
                xiaFuJingCode = int.Parse(strList[3]);
            }
        }

        // 返回下精列表
        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_Hand_XiaJing>")]
        public struct HandXiaJing : IResponse
        {
            public List<List<int>> xiaJingCodes;
            
            public void Parse(List<string> strList, long ticks)
            {
                xiaJingCodes = new List<List<int>>();
                // Always reads positions 1 through 4, one ';' list each, in order. An empty item
                // gives an empty list, and fewer than five items throws.
                for (int i = 1; i <= 4; i++)
                {
                    var porr = new List<int>();
                    strList[i].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ForEach((x) => porr.Add(int.Parse(x)));
                    xiaJingCodes.Add(porr);
                }
            }
        }

        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_XiaJing_Balance>")]
        public struct XiaJingBalance : IResponse
        {
            public bool[] isBaWang;
            public int[] chongGuanCount;
            public int[] xiaJingCount;
            public int[] winCount;
            public int[] winMoney;
            
            /// <summary>
            /// Allocates four-slot arrays. Parse calls it first, so slots with no item stay false
            /// or 0.
            /// </summary>
            public void init()
            {
                isBaWang = new bool[4];
                chongGuanCount = new int[4];
                xiaJingCount = new int[4];
                winCount = new int[4];
                winMoney = new int[4];
            }

            public void Parse(List<string> strList, long ticks)
            {
                init();
                // Item i fills slot i-1 with five ';' fields in this order: ba wang flag, chong
                // guan, xia jing, win count, win money. A fifth item would index past the four
                // slots.
                for (int i = 1; i < strList.Count; i++)
                {
                    var data = strList[i].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    isBaWang[i - 1] = SysImport.strToBool(data[0]);
                    chongGuanCount[i - 1] = int.Parse(data[1]);
                    xiaJingCount[i - 1] = int.Parse(data[2]);
                    winCount[i - 1] = int.Parse(data[3]);
                    winMoney[i - 1] = int.Parse(data[4]);
                }

            }
        }

        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_Jing_Balance>")]
        public struct JingBalance : IResponse
        {
            public bool[] isBaWang;
            public bool[] killJing;
            public int[] totalCount;
            public int[] winCount;

            public void init()
            {
                isBaWang = new bool[4];
                killJing = new bool[4];
                totalCount = new int[4];
                winCount = new int[4];
            }

            public void Parse(List<string> strList, long ticks)
            {
                init();
                // Unlike XiaJingBalance, slots start at position 2. Each slot has four fields: the
                // ba wang and killJing flags, then the total and win counts.
                for (int i = 2; i < strList.Count; i++)
                {
                    var data = strList[i].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    isBaWang[i - 2] = SysImport.strToBool(data[0]);
                    killJing[i - 2] = SysImport.strToBool(data[1]);
                    totalCount[i - 2] = int.Parse(data[2]);
                    winCount[i - 2] = int.Parse(data[3]);
                }

            }
        }

        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_ChongGuan>")]
        public struct ChongGuan : IResponse
        {
            public int seatIndex;
            public int chongGuanCount;
            public int chongGuanBeiShu;

            public void Parse(List<string> strList, long ticks)
            {
                // The seat, the count and the multiplier come from positions 2, 3 and 4.
                seatIndex = int.Parse(strList[2]);
                chongGuanCount = int.Parse(strList[3]);
                chongGuanBeiShu = int.Parse(strList[4]);
            }
        }

        [EventQueueMessage("", "game.ncmj.comm")]
        [CommHeader("<sg_ChaoZhuang>")]
        public struct ChaoZhuang : IResponse
        {
            // 潮庄的牌
            public int tileCode;
            // 最后一个出牌玩家的index
            public int lastSeatIndex;
            // 赔的钱
            public int[] moneyChanges;

            public void Parse(List<string> strList, long ticks)
            {
                tileCode = int.Parse(strList[1]);
                lastSeatIndex = int.Parse(strList[2]);
                // Every item from position 3 on is one money change, so a 7-item list gives four
                // entries.
                moneyChanges = new int[strList.Count - 3];
                for (int i = 3; i < strList.Count; i++)
                {
                    moneyChanges[i - 3] = int.Parse(strList[i]);
                }
            }
        }

    }

    public class NCMJRoomComm : MahjongRoomComm<NCMJResp.DiceDrop, NCMJResp.WinFan>
    {
        /// <summary>
        /// Matches the channel named in each NCMJResp struct's EventQueueMessage attribute.
        /// </summary>
        public const string Channel = "game.ncmj.comm";


        #region overrides
        protected override void registerMsgProcs()
        {
            base.registerMsgProcs();

            if (m_Dispatcher != null)
            {
                // These flags are static and set before registration, so they apply to every Req
                // and Resp, not just this room.
                Mahjong.Messages.Resp.useActionKey = false;
                Mahjong.Messages.Req.useActionKey = false;
                RegisterAllResponsesInType<NCMJResp>();
            }
        }
        #endregion
    }
}
