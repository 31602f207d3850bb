namespace PokerGames.BT.Script
{
    public enum CardSuit
    {
        /// <summary>
        /// Unknown is 0, so suits count up from Diamond as 1.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 方片
        /// </summary>
        Diamond,
        /// <summary>
        /// 梅花
        /// </summary>
        Club,
        /// <summary>
        /// 红桃
        /// </summary>
        Heart,
        /// <summary>
        /// 黑桃
        /// </summary>
        Spade,
        /// <summary>
        /// 王
        /// </summary>
        Joker
    }
}
