/*
 * Serializable hurry-up message naming the urging seat and the urged seat, with an optional sound
 * callback and a trash-talk flag.
 */
using GameBase;
using TSeatType = GameBase.TSeatType;

namespace Components.HurryUp
{
    /// <summary>
    /// 数据类
    /// </summary>
    [System.Serializable]
    [EventQueueMessage("game.base.view", "game")]
    public class HurryUpModel
    {
        //发起催促者
        public TSeatType seat;
        public System.Action playSoundDelegate;

        public bool isFromTrashTalk;
        public TSeatType beUrgedSeat;
        /// <summary>
        /// Cast to TSeatType by the view's desk-knock seat check.
        /// </summary>
        public int lastPlayerViewIndex;
    }
}
