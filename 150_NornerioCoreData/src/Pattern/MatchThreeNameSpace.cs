namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// Keys for match-three game state. Score keys come as a pair so the previous score stays
    /// readable after the current one is written, letting a change in score be worked out.
    /// </summary>
    public static class MatchThreeNameSpace
    {
        /// <summary>
        /// 上一次的积分
        /// 积分
        /// </summary>
        public const string LastScore = "last-score";
        /// <summary> 
        /// 积分
        /// </summary>
        public const string NowScore = "now-score";
        
        /// <summary>
        /// 消除次数
        /// </summary>
        public const string MatchCount = "match-count";
        
        /// <summary>
        /// 3消3连击连续消除的次数
        /// </summary>
        public const string MatchHits = "match-hits";
        
        /// <summary>
        /// 免疫时间剩余时间
        /// 阎王点剩余在阎王点经过免疫时间的剩余时间
        /// </summary>
        public const string RemainTimeCount =  "remain-time-count";
        
        /// <summary>
        ///  该次阎王点免疫总时间
        /// </summary>
        public const string TotalTimeCount =  "total-time-count";
    }
}
