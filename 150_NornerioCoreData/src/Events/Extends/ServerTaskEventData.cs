/*
 * Defines the task payload of a task event and the types nested inside it. ServerTaskEventData
 * holds one TaskData, which carries progress counts, texts, app and server scope, per-phase effect
 * levels, rich descriptions, interactions, triggers, collected numbers and rewards. TaskReward,
 * TaskRewardInfo and TaskCollect describe rewards and the items they need, while TaskFragmentStyle
 * and TaskDestination hold appearance data.
 */
using System;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerTaskEventData : ServerEventData
    {
        [CommField("event/task")] public TaskData Task;
    }

    public class TaskData
    {
        /// <summary>
        /// long.MinValue marks a phase effect level as undefined. It is passed as the second
        /// CommField argument for the four phase levels here and in TaskAddition.
        /// </summary>
        public const long UndefinedEffectLevel = long.MinValue;

        /// <summary>
        /// Target and Finished are kept as two separate longs, and nothing here derives a ratio or
        /// a completion flag from them.
        /// </summary>
        [CommField("task/target")] public long Target;
        [CommField("task/finished")] public long Finished;
        //过期时间
        [CommField("task/expired-at")] public long ExpiredTime;
        [CommField("task/reward-seed-ids")] public string[] RewardSeedIds;
        [CommField("task/title")] public string Title;
        [CommField("task/description")] public string Description;
        [CommField("task/progress-description")]
        public string CustomDescription;
        [CommField("task/progress-detail")]
        public string DetailDescription;
        [CommField("task/progress-finish-description")]
        public string FinishDescription;
        [CommField("task/prop-id")] public string PropId;
        [CommField("task/prop-name")] public string PropName;
        [CommField("task/app-name")]
        public string AppName;
        [CommField("task/sub-app-names")]
        public string[] SubAppNames;
        [CommField("task/games")]
        public string[] Games;
        [CommField("task/servers")]
        public string[] Servers;
        [CommField("task/show-tags")] public TaskShowTag[] ShowTags;

        [CommField("task/start-effect-level", UndefinedEffectLevel)]
        public long StartEffectLevel;

        [CommField("task/progress-effect-level", UndefinedEffectLevel)]
        public long ProgressEffectLevel;

        [CommField("task/finish-effect-level", UndefinedEffectLevel)]
        public long FinishEffectLevel;

        [CommField("task/expired-effect-level", UndefinedEffectLevel)]
        public long ExpiredEffectLevel;

        [CommField("task/mainline-task?")] public bool IsMainlineTask;
        [CommField("task/category")] public TaskCategory Category;
        [CommField("task/mini-tip")] public string miniTip;
        [CommField("task/hide-progress-bar?")] public bool hideProgressBar;
        [CommField("task/descriptions")] public RichDescription[] descriptions;
        [CommField("task/interaction")] public ServerEventInteractionData interaction;
        [CommField("task/triggers")]
        public HyperlinkTrigger[] Triggers;
        [CommField("task/numbers")] public TaskCollect[] taskNumbers;
        [CommField("task/reward-list")] public TaskReward[] taskRewards;
        [CommField("task/task-id")] public string taskID;
        [CommField("task/fragments-style")] public TaskFragmentStyle[] taskFragmentStyles;

        [CommField("task/operation-name")] public string taskOperationName;
        
        /// <summary>
        /// ServerTeamTaskEventData declares these same three keys on the event itself, where
        /// UserFinished is a long rather than an int.
        /// </summary>
        [CommField("task/start-at")] public long StartTimeStamp;

        [CommField("task/user-finished")] public int UserFinished;
        [CommField("task/members-count")]  public int MembersCount;
        [CommField("task/share-seed-id")] public string ShareSeedId;
        [CommField("task/pay-feedback-interaction")]
        public ServerEventInteractionData PayFeedbackInteraction;

        [CommField("task/pay-recheck-interaction")]
        public ServerEventInteractionData PayRecheckInteraction;
    }

    [Serializable]
    public class RichDescription
    {
        [CommField("description/appearance")] public PropertyAppearance appearance;
        [CommField("description/text")] public string text;
    }

    [Serializable]
    public class TaskFragmentStyle
    {
        /// <summary>
        /// The field id is tagged with the key name.
        /// </summary>
        [CommField("name")]
        public string id;

        [CommField("appearance/body")]
        public string appearanceBody;
    }

    [Serializable]
    public class TaskCollect
    {
        [CommField("name")]
        public string name;

        [CommField("number")]
        public int count;
        /// <summary>
        /// appearanceBody has no CommField tag, unlike the field of the same name in
        /// TaskFragmentStyle.
        /// </summary>
        public string appearanceBody;
    }

    [Serializable]
    public class TaskReward
    {
        [CommField("reward-id")]
        public string rewardID;
        [CommField("info")]
        public TaskRewardInfo rewardInfo;
        [CommField("reward-seeds")]
        public string[] rewardSeeds;
    }

    [Serializable]
    public class TaskRewardInfo
    {
        /// <summary>
        /// Lists the TaskCollect entries, each a name and a count, that this reward needs. They sit
        /// beside canExchangedCount under the count key and the can-exchange? flag.
        /// </summary>
        [CommField("needs")]
        public TaskCollect[] taskNeeds;

        [CommField("count")]
        public int canExchangedCount;

        [CommField("can-exchange?")]
        public bool canExchange;
    }
    
    /// <summary>
    /// A second TaskDestination, in this namespace, with the same two keys as the legacy one but
    /// PascalCase members and no canOpenHyperlink.
    /// </summary>
    public class TaskDestination 
    {
        [CommField("destination/appearance")]
        public PropertyAppearance Appearance;

        [CommField("destination/hyperlink")] 
        public IHyperlink Hyperlink;
    }
}
