/*
 * Parses CSMJ server messages from split string lists for the room controller's recv methods. The
 * game messages (dice, bird, opening hu, win fan, piao balance) read their fields from index 2
 * onward, while the piao status and support messages start at index 1. Values use int.Parse, so a
 * non-numeric field throws.
 */
using System.Collections.Generic;
using CSMJ.Logic;
using GameBase;
using Mahjong;
using Mahjong.Messages;
using static Mahjong.Messages.Resp;

namespace CSMJ.Messages
{
    public class CSMJResp
    {
        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<sg_Dice_Drop>")]
        public struct DiceDrop : IResponse
        {
            public int seatIdx;
            public int rndSeed;

            public void Parse(List<string> strList, long ticks)
            {
                this.seatIdx = int.Parse(strList[2]);
                this.rndSeed = int.Parse(strList[3]);
            }

        }

        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<sg_Bird_Pai>")]
        public struct BirdPai : IResponse
        {
            public int tileCode;

            public int seatIndex;

            public BirdType birdType;

            public void Parse(List<string> strList, long ticks)
            {
                this.tileCode = int.Parse(strList[2]);
                this.seatIndex = int.Parse(strList[3]);
                // The bird type is cast directly from the parsed int.
                this.birdType = (BirdType)int.Parse(strList[4]);
            }
        }

        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<sg_KaiPai_Hu>")]
        public struct KaiPaiHu : IResponse
        {
            public int seatIndex;

            public string type;

            public int[] tileCodes;

            public void Parse(List<string> strList, long ticks)
            {
                this.seatIndex = int.Parse(strList[2]);
                this.type = strList[3];
                // All of the opening-hand tile codes come from the single field at index 4.
                this.tileCodes = MessageHelper.ParseTileCodeList(strList[4]);
            }
        }

        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<sg_Win_Fan>")]
        public struct WinFan : IResponse
        {
            public void Parse(List<string> strList, long ticks)
            {
                this.seatIndex = int.Parse(strList[2]);
                this.totalScore = int.Parse(strList[3]);
                this.qishouhuScore = int.Parse(strList[4]);
                this.normalScore = int.Parse(strList[5]);
                this.winInfos = new List<Mahjong.WinInfo>();
                // After the four fixed fields, the rest is read as (type, score) pairs, so an even
                // count from index 6 is expected. Example: 10 strings give the pairs (6,7) and
                // (8,9).
                for (var i = 6; i < strList.Count; i += 2)
                {
                    var type = strList[i];
                    var score = int.Parse(strList[i + 1]);
                    this.winInfos.Add(new Mahjong.WinInfo(type, score));
                }
            }

            public int seatIndex;

            public int totalScore;

            public int qishouhuScore;

            public int normalScore;

            public List<Mahjong.WinInfo> winInfos;
        }

        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<s_Piao_Status>")]
        public struct PiaoStatus : IResponse
        {
            public string username;
            public bool isOn;

            public override string ToString()
            {
                return string.Format("<PiaoStatus> [username = {0}, isOn={1}]", username, isOn);
            }

            public void Parse(List<string> strList, long ticks)
            {
                // The username is at index 1 and the flag at index 2, converted by
                // SysImport.strToBool.
                username = strList[1];
                isOn = SysImport.strToBool(strList[2]);
            }
        }

        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<s_Piao_Support>")]
        public struct PiaoSupport : IResponse
        {
            public bool isSupported;

            public override string ToString()
            {
                return string.Format("<PiaoSupport> [isSupported={0}]", isSupported);
            }

            public void Parse(List<string> strList, long ticks)
            {
                isSupported = SysImport.strToBool(strList[1]);
            }
        }

        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<s_Piao_Balance>")]
        public struct PiaoBalance : IResponse
        {
            public long[] scores;

            public void Parse(List<string> strList, long ticks)
            {
                // Always allocates four slots, and string i fills seat i - 2, so at most four
                // values fit; missing seats stay 0. Each value is parsed as int and widened to
                // long.
                scores = new long[4];
                for (int i = 2; i < strList.Count; ++i)
                {
                    scores[i - 2] = int.Parse(strList[i]);
                }
            }
        }
    }
}
