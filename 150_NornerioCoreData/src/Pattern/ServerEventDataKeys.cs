namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// Keys for server event and task data. The prefix before the slash groups keys into event,
    /// task, addition, destination, prop and broadcast sections. The string values are the
    /// contract, not the C# names, so a value must not change unless every reader changes with it.
    /// Several names start with a lowercase letter and others with uppercase. That mixed casing is
    /// part of the public surface, so renaming a member breaks callers that use it. Keys ending in
    /// "?" hold a yes or no value, and that suffix is part of the key text. The start, progress,
    /// finish and expired effect-level keys each match one stage of a task and sit under addition.
    /// Task-level and broadcast effect levels use their own keys in the task and broadcast
    /// sections. Reward names and reward seed ids each have a matching expired variant. A reader
    /// that handles only one of each pair will miss the other.
    /// </summary>
    public static class ServerEventDataKeys
    {
        /// <summary>
        /// new Wuxing.DropEvent or new Wuxing.CompleteAchiEvent
        /// </summary>
        public const string eventName = "event/name";

        /// <summary>
        ///  any.user-name
        /// </summary>
        public const string eventUserName = "event/username";
        
        /// <summary>
        /// any.app-name
        /// </summary>
        public const string eventAppName = "event/app-name";

        /// <summary>
        /// find.propery by name
        /// </summary>
        public const string taskPropName = "task/prop-name";
        
        /// <summary>
        /// propertyId
        /// </summary>
        public const string taskPropId = "task/prop-id";
        
        /// <summary>
        /// reward names
        /// reward.wuxing||gem||store||accumulated-store find by name
        /// </summary>
        public const string taskRewardNames = "task/reward-names";

        /// <summary>
        /// task category do.mission-broadcast when categories are not null and user open store through the category
        /// </summary>
        public const string taskCategory = "task/category";

        /// <summary>
        /// task target
        /// </summary>
        public const string taskTarget = "task/target";
        
        /// <summary>
        /// task is finished
        /// </summary>
        public const string taskFinished = "task/finished";
        
        /// <summary>
        /// expired at
        /// </summary>
        public const string taskExpiredTimeStamp = "task/expired-at";

        /// <summary>
        /// games
        /// </summary> 
        public const string taskGames = "task/games";
        
        /// <summary>
        /// servers
        /// </summary>
        public const string taskServers  = "task/servers";
        
        /// <summary>
        /// progress name
        /// </summary>
        public const string taskProgressName = "task/progress-name";
        
        /// <summary>
        /// reward seed ids
        /// find.seed by id
        /// </summary>
        public const string taskRewardSeedIDs = "task/reward-seed-ids";
        
        /// <summary>
        /// expired reward names
        ///reward.wuxing||gem||store||accumulated-store find by name
        /// </summary>
        public const string taskExpiredRewardNames = "task/expired-reward-names";

        /// <summary>
        /// expired reward seed ids
        /// find.seed by id
        /// </summary>
        public const string taskExpiredRewardSeedIDs = "task/expired-reward-seed-ids";

        /// <summary>
        /// sub app names
        /// </summary>
        public const string taskSubAppNames =  "task/sub-app-names";

        /// <summary>
        /// task addition
        /// </summary>
        public const string taskAddition = "task/addition";

        /// <summary>
        /// addition title
        /// </summary>
        public const string additionTitle = "addition/title";
        
        /// <summary>
        /// 任务详情的任务进度
        /// </summary>
        public const string additionCustomDescription = "addition/progress-description";

        /// <summary>
        /// 任务详情的任务进度
        /// </summary>
        public const string additionDetailDescription = "addition/progress-detail";

        /// <summary>
        ///任务进度文案的对应完成的描述
        /// </summary>
        public const string additionFinishDescription = "addition/progress-finish-description";

        /// <summary>
        /// 未达成目标时的装饰描述
        /// </summary>
        public const string additionDestinationDescription = "addition/destination-description";

        /// <summary>
        /// 装饰器描述符
        /// </summary>
        public const string additionDestinations = "addition/destinations";
        
        /// <summary>
        /// 装饰外观
        /// </summary>
        public const string DestinationAppearance = "destination/appearance";
        
        /// <summary>
        /// 装饰器超链接
        /// </summary>
        public const string DestinationHyperlink = "destination/hyperlink";
        
        /// <summary>
        /// 特效等级
        /// </summary>
        public const string taskEffectLevel = "task/effect-level";
        
        /// <summary>
        /// 任务开始时的特效等级
        /// </summary>
        public const string StartEffectLevel = "addition/start-effect-level";
        
        /// <summary>
        ///任务进行中时的特效等级
        /// </summary>
        public const string ProgressEffectLevel = "addition/progress-effect-level";
        
        /// <summary>
        /// 任务完成时任务的特效等级
        /// </summary>
        public const string FinishEffectLevel = "addition/finish-effect-level";
        
        /// <summary>
        /// 任务过期时的特效等级
        /// </summary>
        public const string ExpiredEffectLevel = "addition/expired-effect-level";

        /// <summary>
        /// interaction tags in task heaps
        /// </summary>
        public const string additionShowTags = "addition/show-tags";
        
        /// <summary>
        /// 是否是主线任务
        /// </summary>
        public const string isMainlineTask = "addition/mainline-task?";
        
        /// <summary>
        /// interaction is hyperlink can be opened
        /// </summary>
        public const string isHyperlinkCanOpen = "addition/hyperlink-can-open?";
        
        /// <summary>
        /// 隐藏进度条
        /// </summary>
        public const string hideProgressBar = "addition/hide-progress-bar?";

        /// <summary>
        /// 任务附加描述
        /// </summary>
        public const string AdditionDescriptions = "addition/descriptions";

        /// <summary>
        /// 任务附加信息的互动
        /// props.property.interaction.interaction-type
        /// </summary>
        public const string AdditionInteraction = "addition/interaction";
        
        /// <summary>
        /// 迷你提示
        /// </summary>
        public const string MiniTip = "addition/mini-tip";
        

        /// <summary>
        /// 购物后的反馈互动
        /// </summary>
        public const string payFeedbackInteraction = "addition/pay-feedback-interaction";
        
        /// <summary>
        /// 购买后确认的互动
        /// </summary>
        public const string payRecheckInteraction = "addition/pay-recheck-interaction";

        /// <summary>
        /// 奖励种子的触发器
        /// </summary>
        public const string triggers = "addition/triggers";

        /// <summary>
        /// prop op
        /// </summary>
        public const string propOp = "prop/op";

        /// <summary>
        /// prop op at
        /// </summary>
        public const string propOpAt = "prop/op-at";

        /// <summary>
        /// broadcastPropId
        /// </summary>
        public const string broadcastPropId = "broadcast/prop-id";
        
        /// <summary>
        /// broadcast effect level
        /// </summary>
        public const string broadcastEffectLevel = "broadcast/effect-level";
        
        /// <summary>
        /// broadcast msg
        /// </summary>
        public const string broadcastMsg = "broadcast/msg";
    }
}
