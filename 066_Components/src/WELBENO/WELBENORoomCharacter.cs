/*
 * Adds per-player show-cards state, pile cards and score to the poker room character. Both reset
 * and correctInfo run the base behaviour and then Clear, which returns all five added fields to
 * their starting values.
 */
using ChinesePokerAI;
using Common;

namespace WELBENO
{
    public class WELBENORoomCharacter : PokerRoomCharacter
    {
        /// <summary>
        /// 亮牌状态
        /// </summary>
        public bool IsLiangPai;

        /// <summary>
        /// 是否已经显示了手牌
        /// </summary>
        public bool HasShowHand = false;

        /// <summary>
        /// 几墩牌
        /// </summary>
        public int DunCount;

        /// <summary>
        /// 游戏积分
        /// </summary>
        public int Score;

        /// <summary>
        /// 墩牌
        /// </summary>
        public TCardNo[] DunCards;
        public override void reset()
        {
            base.reset();

            // Clear runs after the base reset, so these fields are cleared last.
            Clear();
        }

        public void Clear()
        {
            IsLiangPai = false;
            DunCards = null;
            DunCount = 0;
            Score = 0;
            HasShowHand = false;
        }

        public override void correctInfo()
        {
            base.correctInfo();

            Clear();
        }
    }
}
