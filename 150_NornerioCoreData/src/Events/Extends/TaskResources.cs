/*
 * Defines task categories, the keys under which task data is stored, and the tags a task can show.
 * Each TaskCategory key is repeated word for word as a TaskCategory* constant in TaskNameSpace.
 * Each TaskShowTag key is repeated as a ShowTags* constant. A value read under Category or
 * ShowTags can therefore be matched through the enum or by comparing strings. Changing one side
 * without the other breaks that match.
 */
using Nornerio.CoreData.Pattern;
using System.Collections.Generic;

namespace Nornerio.CoreData.Events.Extends
{
    /// <summary>任务分类（任务组件在不同分类的数据来源不同）</summary>
    public enum TaskCategory
    {
        [UnknownField]
        Unknown = 0,

        [CommField("duiju-round")]
        DuiJuRound = 1,

        [CommField("duiju-win")]
        DuiJuWin = 2,

        [CommField("duiju-bigwin")]
        DuiJuBigWin = 3,

        /// <summary>
        /// The key is "continuous-win", with no duiju- prefix, unlike the three categories above;
        /// TaskCategoryDuijuContinuousWin repeats it.
        /// </summary>
        [CommField("continuous-win")]
        DuiJuContinuousWin = 4,

        [CommField("exchange-task")]
        ExchangeTask = 5,

        /// <summary>
        /// This member name keeps a TaskCategory prefix that the others drop; its key is
        /// "team-task".
        /// </summary>
        [CommField("team-task")]
        TaskCategoryTeamTask = 6, // 组队任务

        [CommField("pay-check-task")]
        PayCheckTask = 7, // 到账复核
    }

    /// <summary>
    /// Most keys start with "task/". The rest, such as destination/, addtion.show-tags/ and bare
    /// words like "name" or "count", do not, so a lookup must use the exact string.
    /// </summary>
    public static class TaskNameSpace
    {
        public const string Target = "task/target"; // value is List<TaskTarget>
        public const string Finished = "task/finished"; // value is bool
        /// <summary>
        /// The value is noted as UInt64; StartTimeStamp ("task/start-at") further down is the
        /// matching start key and carries no type note.
        /// </summary>
        public const string ExpiredTimeStamp = "task/expired-at";       // value is UInt64
        public const string RewardSeedIds = "task/reward-seed-ids"; // value is List<UInt32>
        public const string Title = "task/title"; // value is string
        public const string Description = "task/description";
        public const string CustomDescription = "task/progress-description";  // value is string
        public const string DetailDescription = "task/progress-detail";     // value is string
        public const string AppName = "task/app-name";   // value is string
        public const string SubAppNames = "task/sub-app-names";       // value is string
        public const string PropId = "task/prop-id";     //成就任务道具的道具ID
        public const string PropName = "task/prop-name";   // value is string
        public const string DestinationDescription = "task/destination-description";  // value is string
        public const string ProgressFinishDescription = "task/progress-finish-description"; // value is string
        public const string Destinations = "task/destinations";    // value is IEnumerable<IHashTable>
        public const string DestinationAppearance = "destination/appearance";
        public const string DestinationHyperlink = "destination/hyperlink";    // value is IHyperlink
        /// <summary>
        /// The trailing "?" is part of the key, as in IsMainlineTask, IsHyperlinkCanOpen and
        /// taskCanExchange; leaving it off gives a different string.
        /// </summary>
        public const string hideProgressBar = "task/hide-progress-bar?";
        public const string AdditionDescriptions = "task/descriptions"; //  value is List<TaskDescription>
        public const string AdditionInteraction = "task/interaction";  // value is IInteraction
        public const string miniTip = "task/mini-tip";
        public const string Games = "task/games";
        public const string Servers = "task/servers";
        public const string StartEffectLevel = "task/start-effect-level";
        public const string ProgressEffectLevel = "task/progress-effect-level";
        public const string FinishEffectLevel = "task/finish-effect-level";
        public const string ExpiredEffectLevel = "task/expired-effect-level";
        public const string ShowTags = "task/show-tags";    // value is List<TaskShowTag>
        /// <summary>
        /// These three strings equal the keys of TaskShowTag.TimeLimited, Flower and Flower2.
        /// </summary>
        public const string ShowTagsTimeLimited = "addtion.show-tags/time-limited";
        public const string ShowTagsFlower = "addtion.show-tags/flower";
        public const string ShowTagsFlower2 = "addtion.show-tags/flower2";
        public const string IsMainlineTask = "task/mainline-task?";
        /// <summary>
        /// The value is a TaskCategory, and the constants below spell out its keys; for example,
        /// TaskCategoryPayCheck is "pay-check-task", the key of TaskCategory.PayCheckTask (7).
        /// </summary>
        public const string Category = "task/category";    // value is TaskCategory
        public const string IsHyperlinkCanOpen = "task/hyperlink-can-open?";
        public const string TaskCategoryDuijuRound = "duiju-round";
        public const string TaskCategoryDuijuWin = "duiju-win";
        public const string TaskCategoryDuijuBigWin = "duiju-bigwin";
        public const string TaskCategoryDuijuContinuousWin = "continuous-win";
        public const string TaskCategoryDuijuExchangeTask = "exchange-task";
        public const string TaskCategoryTeamTask = "team-task";
        public const string TaskCategoryPayCheck = "pay-check-task";

        public const string taskNumbers = "task/numbers";  //value is List<TaskCollectNumber>
        public const string taskCollectName = "name";
        public const string taskCollectNumber = "number";
        public const string taskRewardList = "task/reward-list"; //value is TaskRewardInfo
        public const string taskNeeds = "needs";   //value is List<UInt32>
        public const string taskRewardInfo = "info";
        public const string taskRewardID = "reward-id";
        public const string taskCanExchange = "can-exchange?";
        public const string taskCanExchangeCount = "count";
        public const string taskRewardSeeds = "reward-seeds";
        public const string taskID = "task/task-id";
        public const string taskFragmentsStyle = "task/fragments-style";
        /// <summary>
        /// Holds "name", the same string as taskCollectName, so the two cannot be told apart by
        /// value.
        /// </summary>
        public const string taskRewardId = "name";
        public const string taskOperationName = "task/operation-name";
        public const string StartTimeStamp = "task/start-at";
        public const string UserFinished = "task/user-finished"; //value is List<UInt32>
        public const string MembersCount = "task/members-count"; //value is UInt32
        /// <summary>好友邀请分享种子的Id</summary>
        public const string ShareSeedId = "task/share-seed-id";
        /// <summary>任务完成后，分享地图点击交互，触发到账复核交互</summary>
        // 任务交互
        public const string PayFeedbackInteraction = "task/pay-feedback-interaction";
        /// <summary>任务完成后，按被要求渡过到账复核交互</summary>
        public const string PayRecheckInteraction = "task/pay-recheck-interaction";
        /// <summary>大区条件触发数组</summary>
        public const string Triggers = "task/triggers"; //value is List<entries>
    }

    public enum TaskShowTag
    {
        [UnknownField]
        UnKnown = 0,

        [CommField("addtion.show-tags/time-limited")]
        TimeLimited =1,

        /// <summary>
        /// Flower and Flower2 carry Obsolete, so code that names them gets a compiler warning; they
        /// still keep their numbers and CommField keys.
        /// </summary>
        [System.Obsolete("已废弃")]
        [CommField("addtion.show-tags/flower")]
        Flower = 2,

        [System.Obsolete("已废弃")]
        [CommField("addtion.show-tags/flower2")]
        Flower2 = 3,
    }
}
