/*
 * Holds the client-side state of one ranking event: the server configuration, a snapshot of the
 * top of the board, the player's current and previous rank, and an optional sign-up record. Fields
 * tagged with CommField are bound to server keys. RankBoardData derives sign-up status, signed
 * state and parent or sub-rank ids from these parts. Its setters return the same instance so calls
 * can be chained.
 */
using System;
using Components.DataCenter;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;


namespace Components.RankBoard
{
    [Serializable]
    public class RankBoardData
    {
        public RankBoardInfo info;
        public TopRanks board;

        /// <summary>
        /// The property has no setter, so the same collection, created empty, lasts for the
        /// object's whole lifetime.
        /// </summary>
        public Map<string, Rank> userRanks { get; } = new();

        /// 我的赛事排名
        /// 这个是指定时间的排名，用于派奖后展示当时的排名
        public Rank myRank { get; private set; }

        /// 我的赛事排名
        /// 这个是赛事比赛前排名，用于派奖前后因为排名变化，前端动画提示
        public Rank myLastRank { get; private set; }

        /// <summary>
        /// A null value means the player has not signed up. IsSigned, MyRankKey, SubRankId and
        /// ParentRankId all read it. It is assigned only through SetSignUpInfo.
        /// </summary>
        private SignUpInfo signUpInfo;
        public RankStatus rankStatus;
        /// <summary>
        /// Stored through SetMyRankUpdateTask and exposed read-only. Nothing in this class reads
        /// it.
        /// </summary>
        public IDatabaseUpdateTask myRankUpdateTask { get; private set; }
        public void SetMyRankUpdateTask(IDatabaseUpdateTask task) => myRankUpdateTask = task;
        public string MyRankKey => signUpInfo?.myRankKey;
        public bool IsSigned => signUpInfo != null;
        /// <summary>
        /// 是否有副赛事
        /// </summary>
        public bool HasSubRank => SubRankId != null;
        /// <summary>
        /// Null both when the player is unsigned and when the sign-up record has no sub-rank, so
        /// HasSubRank is false in either case.
        /// </summary>
        public string SubRankId => signUpInfo?.subRankId;
        /// <summary>
        /// The sign-up record's parent id takes precedence over the configuration's. The result is
        /// null only when both are absent.
        /// </summary>
        public string ParentRankId => signUpInfo?.parentRankId ?? info?.parentRankId;
        /// <summary>
        /// False when no rank has been set yet, because the null result is compared against true.
        /// </summary>
        public bool HasFailed => myRank?.HasFailed == true;
        /// <summary>
        /// Only meaningful once IsSigned is true. Otherwise signUpInfo is null and this access
        /// throws.
        /// </summary>
        public long SignUpTime => signUpInfo.signAt;

        /// 赛事当前的报名时间状态
        public SignUpStatus GetSignUpStatus(long currentMs)
        {
            var start = info.signStartTime;
            // A signEndTime of 0 means no separate sign-up deadline, so the event end time is used
            // instead. Example: start 1000, signEnd 0, endTime 5000 gives an end of 5000. A
            // currentMs of 500 is then Waiting, 3000 is Opened and 5000 is Closed.
            var end = info.signEndTime == 0 ? info.endTime : info.signEndTime;
            // When the window is empty or inverted, for example when both times are 0, the clock
            // is ignored and only the quota decides. A missing board counts as 0 users. With
            // matchQuota 100, 99 users gives Opened and 100 gives Closed. A matchQuota of 0 always
            // gives Closed.
            if (start >= end) 
            {
                if ((board?.totalUsers ?? 0) < info.matchQuota)
                    return SignUpStatus.Opened;
                else
                    return SignUpStatus.Closed;
            } 
            if (currentMs < start) return SignUpStatus.Waiting;
            if (currentMs < end) return SignUpStatus.Opened;
            return SignUpStatus.Closed;
        }
        
        /// <summary>
        /// The one-argument form moves the current myRank into myLastRank. Calling it twice with
        /// the same rank therefore makes both properties refer to that rank.
        /// </summary>
        public RankBoardData UpdateMyRank(Rank newRank) => UpdateMyRank(newRank, myRank);
        public RankBoardData UpdateMyRank(Rank newRank, Rank lastRank)
        {
            myLastRank = lastRank;
            myRank = newRank;
            return this;
        }

        /// <summary>
        /// Passing null returns the object to the unsigned state.
        /// </summary>
        public RankBoardData SetSignUpInfo(SignUpInfo signUpInfo)
        {
            this.signUpInfo = signUpInfo;
            return this;
        }
    }
    
    /// <summary>
    /// 后端使用Hjd.RankConfig.Protocol.RankConfig
    /// </summary>
    [Serializable]
    public class RankBoardInfo
    {
        // Rank Configuration

        /// <summary>
        /// 排行榜ID
        /// </summary>
        [CommField("rank-id")]
        public string rankId;

        /// <summary>
        /// 父排行榜ID
        /// </summary>
        [CommField("parent-rank-id")] 
        public string parentRankId;
        
        /// <summary>
        /// 排行榜名称
        /// </summary>
        [CommField("rank-name")]
        public string rankName;

        /// <summary>
        /// 排行榜描述
        /// </summary>
        [CommField("description")]
        public string description;

        /// <summary>
        /// 主题颜色
        /// 主题外观
        /// </summary>
        [CommField("appearance")]
        public RankBoardAppearance appearance;

        /// <summary>
        /// 开始展示的时间
        /// </summary>
        [CommField("show-start-time")]
        public long showStartTime;

        /// <summary>
        /// 开始时间
        /// </summary>
        [CommField("start-time")]
        public long startTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        [CommField("end-time")]
        public long endTime;
        
        /// <summary>
        /// 颁奖时间
        /// </summary>
        [CommField("reward-time")]
        public long rewardTime;

        /// <summary>
        /// 取消显示的时间
        /// </summary>
        [CommField("show-end-time")]
        public long showEndTime;
        
        /// <summary>
        /// 最大榜单人数
        /// </summary>
        [CommField("top-rank")]
        public long topRank;

        /// <summary>
        /// 前端通知的激活人数百分比
        /// </summary>
        [CommField("noticed-percent")]
        public long noticedPercent;

        /// <summary>
        /// 奖励
        /// </summary>
        [CommField("rewards")]
        public RankReward[] rewards;
        
        /// <summary>
        /// 报名开始时间
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("sign-start-time")] 
        public long signStartTime;

        /// <summary>
        /// 报名结束时间, 可选
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("sign-end-time")] 
        public long signEndTime;
        
        /// <summary>
        /// 报名交互
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("sign-interaction")] 
        public IHyperlink signInteraction;
        
        /// <summary>
        /// 比赛配额(全部玩家数)
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("match-quota")] 
        public long matchQuota;
        
        /// <summary>
        /// 榜单当前状态枚举
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("rank-status")]
        public RankStatus rankStatus;
        
        /// <summary>
        /// 积分榜增效级别, 0 表示禁用角色特效
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("effect-level")]
        public long effectLevel;
        
        // RankAddition JSON 数据

        /// <summary>
        /// 简略描述
        /// </summary>
        [CommField("addition/short-description")] 
        public string shortDescription;

        /// <summary>
        /// 外观图片资源地址
        /// </summary>
        [CommField("addition/appearance-image-url")] 
        public string appearanceImageUrl;
        
        /// <summary>
        /// 榜单上展示奖励
        /// </summary>
        [CommField("addition/board-show-reward", false)] 
        public bool boardShowReward;

        /// <summary>
        /// 是否在主界面显示
        /// </summary>
        [CommField("addition/show-on-entry")] 
        public bool showOnEntry;

        /// <summary>
        /// 是否在桌面浏览器中显示
        /// </summary>
        [CommField("addition/show-on-desktop")] 
        public bool showOnDesktop;

        /// <summary>
        /// 高级开关，显示用于加速倒计时开始参与的通知
        /// </summary>
        [CommField("addition/show-start-flag")]
        public bool showStartFlag;
        
        /// <summary>
        /// 用户积分 单位
        /// </summary>
        [CommField("addition/rank-key-unit")] 
        public string rankKeyUnit;
        
        /// <summary>
        /// 榜单背景颜色
        /// </summary>
        [CommField("addition/board-background-color")] 
        public string boardBackgroundColor;
        
        /// <summary>
        /// 榜单条项背景颜色
        /// </summary>
        [CommField("addition/table-background-color")] 
        public string tableBackgroundColor;
        
        /// <summary>
        /// 用户积分文字颜色
        /// </summary>
        [CommField("addition/table-rank-color")] 
        public string tableRankColor;

        /// <summary>
        /// 用户昵称文字颜色
        /// </summary>
        [CommField("addition/table-info-color")] 
        public string tableInfoColor;

        /// <summary>
        /// 用户排名图标
        /// </summary>
        [CommField("addition/table-rank-icon")] 
        public RankIcon tableRankIcon;

        /// <summary>
        /// 用户积分图标颜色
        /// </summary>
        [CommField("addition/table-rank-icon-color")]
        public string tableRankIconColor;
        
        /// <summary>
        /// 榜单界面项前端动画名称
        /// </summary>
        [CommField("addition/table-atmosphere")]
        public RankAtmosphere tableAtmosphere;

        /// <summary>
        /// 榜单条项点击交互事件信息
        /// </summary>
        [CommField("addition/table-interaction")]
        public ServerEventInteractionData tableInteraction;
        
        /// <summary>
        /// 选择用于榜单的游戏类型
        /// </summary>
        [CommField("addition/table-games")]
        public ServerGameType[] tableGames;
        
        /// <summary>
        /// 选择用于榜单的服务器类型
        /// </summary>
        [CommField("addition/table-servers")]
        public string[] tableServers;
        
        /// <summary>
        /// 扩展列信息
        /// </summary>
        [CommField("addition/rank-columns")]
        public RankColumn[] rankColumns;

        /// <summary>
        /// 榜单类型
        /// </summary>
        [CommField("rank-type")]
        public RankType rankType;
        
        /// <summary>
        /// 榜单触发的交互事件
        /// </summary>
        [CommField("addition/triggers")]
        public HyperlinkTrigger[] eventTriggers;
        
        /// <summary>
        /// A startTime of 0 or less counts as unset, so the event is never considered begun.
        /// Example: startTime 0 with now 9999 gives false.
        /// </summary>
        public bool IsBegan(long now) => startTime > 0 && startTime <= now;
        /// <summary>
        /// The same rule applies to endTime: 0 or less means the event is never finished, whatever
        /// the value of now.
        /// </summary>
        public bool IsFinished(long now) => endTime > 0 && endTime <= now;
    }

    public class RankColumn
    {
        [CommField("type")]
        public RankColumnType type;
        [CommField("name")]
        public string name;
        [CommField("formatter")]
        public string formatter;
        [CommField("default-value", "未上榜")]
        public string defaultValue;
    }
    
    [Serializable]
    public class RankReward
    {
        /// <summary>
        /// seedId and ranks come from the server keys. seed has no CommField key, so it is not
        /// among the server-bound fields and has to be assigned separately.
        /// </summary>
        [CommField("seed-id")] public string seedId;
        [CommField("ranks")] public long[] ranks;
        public PropertySeed seed;
    }

    [Serializable]
    public class TopRanks
    {
        /// <summary>
        /// Compared with RankBoardInfo.matchQuota by GetSignUpStatus when the sign-up window is
        /// empty.
        /// </summary>
        [CommField("total-users")] public int totalUsers;
        [CommField("on-board-users")] public int onBoardUsers;
        [CommField("top-rank")] public long topRank;
        /// <summary>
        /// A server timestamp, distinct from the local DateTime that Rank records when it is
        /// created.
        /// </summary>
        [CommField("snapshot-at")] public long snapshotAt;
        [CommField("top-board")] public Rank[] topBoard;
    }

    [Serializable]
    public class Rank
    {
        [CommField("rank-id")] public string rankId;
        [CommField("rank-name")] public string rankName;
        [CommField("rank")] public int rank;
        [CommField("score")] public long score;
        [CommField("rank-key")] public string rankKey;
        [CommField("score-at")] public long scoreAt;
        [CommField("user-status")] public string userStatus;
        // client side
        public bool isNotOnBoard;
        /// <summary>
        /// An exact, case-sensitive match against "failed". A null or any other status yields
        /// false.
        /// </summary>
        public bool HasFailed => userStatus == "failed";
        /// <summary>
        /// Set to the local clock each time an instance is constructed, so it records when this
        /// client created the object rather than any server time.
        /// </summary>
        public readonly DateTime snapshotAt = DateTime.Now;
    }

    [Serializable]
    public class SignUpInfo
    {
        [CommField("rank-id")] public string rankId;
        [CommField("rank-name")] public string rankName;
        [CommField("sign-at")] public long signAt;
        /// <summary>
        /// Returned by RankBoardData.MyRankKey.
        /// </summary>
        [CommField("rank-key")] public string myRankKey;
        [CommField("sub-rank-id")] public string subRankId;
        /// <summary>
        /// Preferred over RankBoardInfo.parentRankId when RankBoardData resolves ParentRankId.
        /// </summary>
        [CommField("parent-rank-id")] public string parentRankId;
        [CommField("parent-rank-key")] public string parentRankKey;
    }
}
