/*
 * Message structs for the mahjong view. One carries bird draws and the other a QiShouHu show, and
 * both are tagged with the same EventQueueMessage key, game.mahjong.view.
 */
using System.Collections.Generic;
using GameBase;
using Mahjong;

namespace CSMJ.Messages
{
    public enum BirdType
    {
        Winner, //烧鸡
        Loser,  //污鸡
        NoEffect,//没烧鸡，也没污鸡
    }
    
    [EventQueueMessage("","game.mahjong.view")]
    public struct ZhaNiaoModel
    {
        /// <summary>
        /// This holds one entry per bird: its tile code, its seat wind and the BirdType result for
        /// that bird.
        /// </summary>
        public struct SingleModel
        {
            public int tileCode;
            public WindDirection wind;
            public BirdType birdType;
        }

        public bool reset;
        public bool isHistory;
        public bool skipFlow;
        public List<SingleModel> Birds;
        public System.Action onFinish;
    }
    
    [EventQueueMessage("", "game.mahjong.view")]
    public struct QiShouHuModel
    {
        public bool reset;
        public WindDirection wind;
        public string type;
        public string regionID;
        public System.Action<Common.GameModel.PortraitsModel.Act> showPortraitDelegate;
        public int[] tileCodes;
        
        public bool isHistory;
    }
}
