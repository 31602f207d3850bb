/*
 * Builds task progress events from server task data and defines the event and its identity key.
 * The converter flattens a TaskData plus an effect level into a TaskProgressEvent. Missing numbers
 * become 0, missing flags become false, and missing per-stage effect levels become long.MinValue.
 * Each event lazily builds a TaskProgressEventID from its app name and prop id, and that ID
 * compares and hashes by value on those two strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends.Legacy
{
    public static class TaskEventConverter
    {
        /// <summary>
        /// Both server event wrappers take the effect level from Show when it is present and use 0
        /// otherwise, then pass the task on to the TaskData overload.
        /// </summary>
        public static TaskProgressEvent Convert(this ServerTaskEventData ted)
        {
            return Convert(ted.Task, ted.Show?.EffectLevel ?? 0);
        }

        public static TaskProgressEvent Convert(this ServerTaskExpiredEventData ted)
        {
            return Convert(ted.Task, ted.Show?.EffectLevel ?? 0);
        }

        /// <summary>
        /// A null task still gives an event, because every read goes through ?. so reference fields
        /// stay null, counts become 0 and category becomes the TaskCategory value 0.
        /// </summary>
        public static TaskProgressEvent Convert(this TaskData task, long taskEffectLevel)
        {
            // taskAddition is always created, even for a null task. Stage effect levels fall back
            // to long.MinValue, so a missing level stays distinct from a real level of 0.
            // taskPropName, taskRewardName, the expired reward fields, NestedLevel and
            // _taskDestinations are not set here.
            return new TaskProgressEvent
            {
                taskTarget = task?.Target ?? 0,
                taskFinished = task?.Finished ?? 0,
                taskExpiredTimeStamp = task?.ExpiredTime ?? 0,
                taskRewardSeedIDs = task?.RewardSeedIds,
                eventAppName = task?.AppName,
                taskSubAppNames = task?.SubAppNames,
                taskPropId = task?.PropId,
                taskProgressName = task?.Description,
                taskGames = task?.Games,
                taskServers = task?.Servers,
                taskAddition = new TaskAddition
                {
                    isMainlineTask = task?.IsMainlineTask ?? false,
                    title = task?.Title,
                    customDescription = task?.CustomDescription,
                    detailDescription = task?.DetailDescription,
                    finishDescription = task?.FinishDescription,
                    taskEffectLevel = taskEffectLevel,
                    startEffectLevel = task?.StartEffectLevel ?? long.MinValue,
                    progressEffectLevel = task?.ProgressEffectLevel ?? long.MinValue,
                    finishEffectLevel = task?.FinishEffectLevel ?? long.MinValue,
                    expiredEffectLevel = task?.ExpiredEffectLevel ?? long.MinValue,
                    showTags = task?.ShowTags,
                    payFeedbackInteraction = task?.PayFeedbackInteraction,
                    payRecheckInteraction = task?.PayRecheckInteraction,
                    Triggers = task?.Triggers,
                    hideProgressBar = task?.hideProgressBar ?? false,
                    descriptions = task?.descriptions,
                    interaction = task?.interaction,
                    miniTip = task?.miniTip,
                },
                taskCategory = (TaskCategory)(task?.Category ?? 0),
                taskNumbers = task?.taskNumbers,
                taskRewards = task?.taskRewards,
                taskFragmentStyles = task?.taskFragmentStyles,
                taskID = task?.taskID,
                taskOperationName = task?.taskOperationName,
                StartTimeStamp = task?.StartTimeStamp ?? 0,
                UserFinished = task?.UserFinished ?? 0,
                MembersCount = task?.MembersCount ?? 0,
                ShareSeedId = task?.ShareSeedId,
            };
        }
    }

    /// <summary>
    /// Most fields are bound through CommField paths under task/. taskOperationName, NestedLevel,
    /// the cached id and _taskDestinations have no path.
    /// </summary>
    [Serializable, ExcludeFromCodeCoverage]
    public class TaskProgressEvent : ServerEvent
    {
        [CommField("task/prop-name")] public string taskPropName;
        [CommField("task/prop-id")] public string taskPropId;
        [CommField("task/reward-names")] public string[] taskRewardName;
        [CommField("task/category")] public TaskCategory taskCategory;
        [CommField("task/target")] public long taskTarget;
        [CommField("task/finished")] public long taskFinished;
        [CommField("task/expired-at")] public long taskExpiredTimeStamp;

        [CommField("task/games")] public string[] taskGames;

        [CommField("task/servers")] public string[] taskServers;

        [CommField("task/progress-name")] public string taskProgressName;

        [CommField("task/reward-seed-ids")] public string[] taskRewardSeedIDs;

        [CommField("task/expired-reward-names")]
        public string[] taskExpiredRewardNames;

        [CommField("task/expired-reward-seed-ids")]
        public string[] taskExpiredRewardSeedIDs;

        [CommField("task/sub-app-names")] public string[] taskSubAppNames;

        [CommField("task/addition")] public TaskAddition taskAddition;

        [CommField("task/numbers")] public TaskCollect[] taskNumbers;
        [CommField("task/reward-list")] public TaskReward[] taskRewards;

        // 其它信息
        [CommField("task/task-id")] public string taskID;
        [CommField("task/fragments-style")] public TaskFragmentStyle[] taskFragmentStyles;


        /// <summary>
        /// This field has no CommField path; the converter copies it from the task data.
        /// </summary>
        public string taskOperationName;


        /// <summary>
        /// 任务发放的时间戳
        /// </summary>
        [CommField("task/start-at")]
        public long StartTimeStamp;

        [CommField("task/user-finished")]
        public int UserFinished;

        [CommField("task/members-count")]
        public int MembersCount;

        [CommField("task/share-seed-id")]
        public string ShareSeedId;

        public int NestedLevel = 0;


        /// <summary>
        /// The ID is built on first read from eventAppName and taskPropId and then cached. Changing
        /// either field later does not change an ID that has already been read.
        /// </summary>
        public TaskProgressEventID ID
        {
            get
            {
                if (id == null)
                {
                    id = new TaskProgressEventID(eventAppName, taskPropId);
                }

                return id;
            }
        }

        private TaskProgressEventID id;

        public List<TaskDestination> _taskDestinations;

        /// <summary>
        /// Appends name, category, progress as finished/target and expiry to the base text, for
        /// example progress:3/10.
        /// </summary>
        public override string ToString()
        {
            return
                $"{base.ToString()}-[taskPropName:{taskPropName}, taskRewardName:{taskRewardName}, taskCategory:{taskCategory}, progress:{taskFinished}/{taskTarget}, expiredTS:{taskExpiredTimeStamp}]";
        }
    }

    /// <summary>
    /// Key for a task event. Two IDs are equal when both the app name and the prop id match by
    /// ordinal string comparison.
    /// </summary>
    [Serializable]
    public class TaskProgressEventID : IEquatable<TaskProgressEventID>
    {
        public TaskProgressEventID(string eventAppName, string taskPropId)
        {
            this.eventAppName = eventAppName;
            // A null prop id is stored as empty, so a missing prop id and an empty one give equal
            // IDs. The app name may stay null.
            this.taskPropId = taskPropId ?? string.Empty;
        }

        /// <summary>
        /// Both fields are public and mutable. Changing one after the ID is used as a dictionary or
        /// set key leaves the entry under its old hash.
        /// </summary>
        public string eventAppName;

        public string taskPropId;

        public override bool Equals(object obj)
        {
            // A null argument casts to null and returns false through the typed Equals.
            return Equals((TaskProgressEventID) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the app name hash by 397 and XORs in the prop id hash, with a null
                // string counting as 0. unchecked lets the multiplication wrap instead of throwing
                // on overflow. Equal fields always give equal hashes.
                return ((eventAppName != null ? eventAppName.GetHashCode() : 0) * 397) ^
                       (taskPropId != null ? taskPropId.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// The == test here compares references, because the class does not overload the operator.
        /// </summary>
        public bool Equals(TaskProgressEventID other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // After the null and same-instance checks, both strings must match, and two null app
            // names count as equal.
            return string.Equals(eventAppName, other.eventAppName) && string.Equals(taskPropId, other.taskPropId);
        }
    }
}
