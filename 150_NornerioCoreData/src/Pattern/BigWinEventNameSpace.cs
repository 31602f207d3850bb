namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// 大奖数据
    /// </summary>
    public static class BigWinEventNameSpace
    {
        /// <summary>
        /// 金额
        /// </summary>
        public const string Money = "event/money";

        /// <summary>
        /// 倍数
        /// </summary>
        public const string Score = "event/score";
    }
}
