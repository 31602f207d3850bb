/*
 * Declares the value types a rank board shares: enums for appearance, column kind, status, type,
 * icon, effect and sign-up phase, plus two structs that each wrap one string. Most enum members
 * carry a CommField attribute with a string key. The zero member of RankColumnType, RankIcon,
 * RankStatus and RankType has no key.
 */
namespace Components.RankBoard
{
    /// <summary>
    /// Unlike the other keyed enums here, this one gives even its zero member, Default, a key.
    /// </summary>
    public enum RankBoardAppearance
    {
        [Nornerio.CoreData.Pattern.CommField("appearance/default")]
        Default,
        [Nornerio.CoreData.Pattern.CommField("appearance/poker")]
        Poker,
        [Nornerio.CoreData.Pattern.CommField("appearance/mahjong")]
        Mahjong,
        [Nornerio.CoreData.Pattern.CommField("appearance/zipai")]
        ZiPai,
        [Nornerio.CoreData.Pattern.CommField("appearance/common-1")]
        Common1,
        [Nornerio.CoreData.Pattern.CommField("appearance/common-2")]
        Common2,
        [Nornerio.CoreData.Pattern.CommField("appearance/common-3")]
        Common3,
        [Nornerio.CoreData.Pattern.CommField("appearance/common-4")]
        Common4,
    }
    
    public enum RankColumnType
    {
        Unknown,
        [Nornerio.CoreData.Pattern.CommField("rank")]
        Rank,
        [Nornerio.CoreData.Pattern.CommField("rank-key")]
        RankKey,
        [Nornerio.CoreData.Pattern.CommField("rank-score")]
        RankScore,
        [Nornerio.CoreData.Pattern.CommField("rank-reward")]
        RankReward,
        [Nornerio.CoreData.Pattern.CommField("rank-score-at")]
        RankScoreAt,
    }

    /// <summary>
    /// No member has a CommField key; Entry is 0 and Desktop is 1.
    /// </summary>
    public enum RankEventDesktopViewType
    {
        Entry,
        Desktop,
    }

    public enum RankEventEffectType
    {
        /// <summary>
        /// Values are fixed at 0, 1 and 10. EffectType in Components.ServerEvent.View numbers
        /// Default3D as 2, so a numeric cast between the two enums matches only Default and Strong.
        /// </summary>
        Default,
        Strong = 1,
        Default3D = 10,
    }

    public enum RankIcon
    {
        Default,
        [Nornerio.CoreData.Pattern.CommField("star")]
        Star,
        [Nornerio.CoreData.Pattern.CommField("cup")]
        Cup,
        [Nornerio.CoreData.Pattern.CommField("banner")]
        Banner,
    }
    
    /// <summary>
    /// A default instance holds a null rankId.
    /// </summary>
    public struct RankIdInfo
    {
        [Nornerio.CoreData.Pattern.CommField("rank-id")]
        public string rankId;
    }

    public enum RankStatus
    {
        Hide,
        [Nornerio.CoreData.Pattern.CommField("waiting")]
        Waiting,
        [Nornerio.CoreData.Pattern.CommField("matching")]
        Matching,
        [Nornerio.CoreData.Pattern.CommField("over")]
        Over,
        [Nornerio.CoreData.Pattern.CommField("start-fail")]
        StartFail
    }
    
    public enum RankType
    {
        Default,
        [Nornerio.CoreData.Pattern.CommField("team")]
        Team,
        [Nornerio.CoreData.Pattern.CommField("team-sub")]
        TeamSub,
        [Nornerio.CoreData.Pattern.CommField("tournament")]
        Tournament,
    }
    
    /// <summary>
    /// The field uses the same "rank-key" string as RankColumnType.RankKey.
    /// </summary>
    public struct RankUser
    {
        [Nornerio.CoreData.Pattern.CommField("rank-key")]
        public string key;
    }

    public enum SignUpStatus
    {
        /// <summary>
        /// 等待报名
        /// </summary>
        Waiting,
        
        /// <summary>
        /// 报名中
        /// </summary>
        Opened,
        
        /// <summary>
        /// 报名结束
        /// </summary>
        Closed,
    }
}
