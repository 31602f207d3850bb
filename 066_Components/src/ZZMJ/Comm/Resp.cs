/*
 * Turns the string fields of incoming server messages into typed response structs for this mahjong
 * variant. Each nested struct carries an Event channel and a CommHeader tag. Its Parse reads fixed
 * positions of the field list, mostly from index 2 (BirdRule starts at 1), and int.Parse throws on
 * any non-numeric field. Semicolon-separated tile lists go through parseTileList. SelectAction's
 * field layout shifts with the inherited static useActionKey flag, which ZZMJRoomComm turns on
 * before registering these types.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using GameBase;
using Mahjong;
using Event = GameBase.EventQueueMessageAttribute;


namespace ZZMJ.Comm
{
    public class Resp : Mahjong.Messages.Resp
    {
        /// <summary>
        /// Null or empty input gives an empty array; otherwise each piece is parsed, so "11;12;13"
        /// yields {11, 12, 13}, while an empty piece, such as one left by a trailing separator,
        /// makes int.Parse throw.
        /// </summary>
        private static int[] parseTileList(string tiles, char sp = ';')
        {
            if (string.IsNullOrEmpty(tiles))
            {
                return new int[] { };
            }
            return Array.ConvertAll(tiles.Split(sp), (string s) =>
            {
                return int.Parse(s);
            });
        }

        [Event("", TClientChannel.game_zzmj_comm)]
        [CommHeader("<sg_Dice_Drop>")]
        public struct DiceDrop : GameBase.IResponse
        {
            public int seatIndex;
            public int seed;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                seed = int.Parse(strList[3]);
            }
        }

        /// <summary>
        /// 全局出牌
        /// </summary>
        [Event("", TClientChannel.game_zzmj_comm)]
        [CommHeader("<sg_Select_Action>")]
		public struct SelectAction : GameBase.IResponse
		{
            public int seatIndex;
            public int actionKey;
            public int tileCode;
            public bool canPeng;
            public bool canWin;

			/// <summary>
			/// 可供杠牌
			/// 不包含补杠
			/// </summary>
			public List<GangInfo> gangList;
			public void Parse(List<string> strList, long ticks)
			{
				// idx is a read cursor so the optional action key can shift every later field by
				// one: with useActionKey on, seat is at 2, key 3, tile 4, peng 5, win 6 and the
				// gang string 7; with it off, everything after the seat moves down one place.
				int idx = 2;

				seatIndex = int.Parse (strList [idx++]);
                if (useActionKey) {
                    actionKey = int.Parse(strList[idx++]);
                }
				tileCode = int.Parse (strList [idx++]);
				canPeng = SysImport.strToBool (strList [idx++]);
				canWin = SysImport.strToBool (strList [idx++]);
				// The gang field is optional; when the list ends before it, null is passed and
				// gangList becomes an empty list rather than null.
				ParseGangInfos (out gangList, strList.Count > idx ? strList [idx++] : null);
			}

			private void ParseGangInfos(out List<GangInfo> list, string str)
			{
				list = new List<GangInfo> ();
				if (str == null) {
					return;
				}

				const string sp = ";";
				// Entries are read as code/type pairs, so "21;1;35;2" gives two GangInfo entries;
				// empty entries are dropped, and the string must hold an even number of entries
				// because each step also reads index i + 1.
				string[] elements = str.Split (new string[]{sp}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < elements.Length; i += 2) {
					var info = new GangInfo (int.Parse (elements[i]), (GangInfo.Type)int.Parse (elements [i + 1]));
					list.Add (info);
				}
			}
		}

        /// <summary>
        /// 扎鸟规则
        /// </summary>
        [Event("", TClientChannel.game_zzmj_comm)]
        [CommHeader("<sg_Birds_Rule>")]
        public struct BirdRule : GameBase.IResponse
        {
            public BirdRuleType ruleType;
            public int remainTileCount;

            public void Parse(List<string> strList, long ticks)
            {
                // Unlike the other responses here, this one reads its first field from index 1.
                ruleType = (BirdRuleType)int.Parse(strList[1]);
                remainTileCount = int.Parse(strList[2]);
            }
        }

        /// <summary>
        /// 翻鸟
        /// </summary>
        [Event("", TClientChannel.game_zzmj_comm)]
        [CommHeader("<sg_Flop_Pai>")]
        public struct BirdFlop : GameBase.IResponse
        {
            public int tile;

            public int flopPoint;

            public void Parse(List<string> strList, long ticks)
            {
                tile = int.Parse(strList[2]);
                flopPoint = int.Parse(strList[3]);
            }
        }

        /// <summary>
        /// 扎鸟
        /// </summary>
        [Event("", TClientChannel.game_zzmj_comm)]
        [CommHeader("<sg_Bird_Pai>")]
        public struct BirdPai : GameBase.IResponse
        {
            public int[] tiles;

            public int[] hits;

            public void Parse(List<string> strList, long ticks)
            {
                tiles = parseTileList(strList[2]);
                hits = parseTileList(strList[3]);
            }
        }

        /// <summary>
        /// 金牌
        /// </summary>
        [Event("", TClientChannel.game_zzmj_comm)]
        [CommHeader("<sg_Jin_Pai>")]
        public struct JinPai : GameBase.IResponse
        {
            public int seatIndex;

            public int[] tiles;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                tiles = parseTileList(strList[3]);
            }
        }

        /// <summary>
        /// 胡牌番数详情
        /// </summary>
        [Event("", TClientChannel.game_zzmj_comm)]
        [CommHeader("<sg_Win_Fan>")]
        public struct WinFan : GameBase.IResponse
        {
            public int seatIndex;

            /// <summary>
            /// 总得分 winner only
            /// </summary>
            public int totalScore;

            /// <summary>
            /// 金总和
            /// </summary>
            public int jinScore;

            /// <summary>
            /// 扎鸟总和
            /// </summary>
            public int birdScore;

            /// <summary>
            /// 胡牌类型
            /// </summary>
            public List<string> winTypes;

            /// <summary>
            /// 胡牌番数
            /// </summary>
            public List<int> winScores;
        
            /// <summary>
            /// 番牌总和
            /// </summary>
            public int paiScore;

            public void Parse(List<string> strList, long ticks)
            {
                seatIndex = int.Parse(strList[2]);
                totalScore = int.Parse(strList[3]);
                jinScore = int.Parse(strList[4]);
                birdScore = int.Parse(strList[5]);

                winTypes = new List<string>();
                winScores = new List<int>();
                // After the four fixed scores at 2–5, fields from 6 are consumed two at a time as
                // a win-type name and its score while a full pair remains, and a single leftover
                // field becomes paiScore. With 11 fields the pairs are 6–7 and 8–9 and field 10 is
                // paiScore; with 10 fields the loop stops at i = 10 and this call does not assign
                // paiScore.
                int i = 6;
                for (; i + 1 < strList.Count; i += 2)
                {
                    string type = strList[i];
                    int score = int.Parse(strList[i + 1]);
                    winTypes.Add(type);
                    winScores.Add(score);
                }
                if(i < strList.Count) {
                    paiScore = int.Parse(strList[i]);
                }
            }
        }
    }
}
