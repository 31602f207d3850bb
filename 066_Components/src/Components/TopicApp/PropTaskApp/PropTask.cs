/*
 * Models one item that moves through three stages (a buyable seed, an owned prop and a running
 * task) and answers display and identity questions about whichever stage is present. GetStatus
 * picks the stage by priority, Task over Prop over Seed, and every accessor switches on it. A
 * PropTask whose three fields are all null therefore throws from any of them. MainlineTaskCore
 * adds finish checks on task progress that compare counts and the prop server clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.DataCenter;
using Components.ServerEvent;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.TopicApp.PropTaskApp
{
    public static class MainlineTaskCore
    {
        /// <summary>
        /// Success depends only on the count: for example, 3 finished of a target of 3 is done,
        /// even past expiry.
        /// </summary>
        public static bool IsSuccessFinish(this TaskProgressEvent taskProgress)
        {
            return taskProgress.taskFinished >= taskProgress.taskTarget;
        }

        /// <summary>
        /// Expiry counts only while the target is unmet and the expiry timestamp is at or before
        /// the prop server's current time, so this and IsSuccessFinish never both hold.
        /// </summary>
        public static bool IsExpireFinish(this TaskProgressEvent taskProgress, GlobalDataCenter database)
        {
            return taskProgress.taskFinished < taskProgress.taskTarget &&
                   taskProgress.taskExpiredTimeStamp <= database.NowMsInPropSvr;
        }

        public static bool IsFinish(this TaskProgressEvent taskProgress, GlobalDataCenter database)
        {
            return taskProgress.IsSuccessFinish() || taskProgress.IsExpireFinish(database);
        }
    }

    [Serializable]
    public class PropTask
    {
        public Property Prop;
        public PropertySeed Seed;
        public TaskProgressEvent TaskProgress;

        public enum Status
        {
            Seed,
            Prop,
            Task
        }

        /// <summary>
        /// Checks run in priority order, so a PropTask holding both a Prop and a TaskProgress
        /// reports Task.
        /// </summary>
        public Status GetStatus()
        {
            if (TaskProgress != null) return Status.Task;
            if (Prop != null) return Status.Prop;
            if (Seed != null) return Status.Seed;

            // Reached only when all three fields are null.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds a Task-stage PropTask from the input so it can be shown as a task. It reads
        /// task.Prop directly, so the input must hold a Prop. Title, description and reward ids go
        /// through the input's own accessors, which read its TaskProgress if it already has one.
        /// </summary>
        public static PropTask BuildTaskStatusFromPropStatus(PropTask task)
        {
            var prop = task.Prop;
            return new PropTask
            {
                TaskProgress = new TaskProgressEvent
                {
                    taskGames = prop.PropertyTask?.GameTypes?.Select(t => t.ToString()).ToArray(),
                    taskServers = prop.PropertyTask?.ServerNames?.ToArray(),
                    taskRewardSeedIDs = task.GetRewardSeedIds().ToArray(),
                    taskAddition = new()
                    {
                        title = task.GetTitle(),
                        detailDescription = task.GetDescription()
                    }
                }
            };
        }

        /// <summary>
        /// A null eventAppName marks a Task stage as fake, such as one built by
        /// BuildTaskStatusFromPropStatus, which does not set it. Seed and Prop stages are never
        /// reported as fake.
        /// </summary>
        public bool IsFakeTaskStatus()
        {
            if (GetStatus() == Status.Task)
                return TaskProgress?.eventAppName == null;

            return false;
        }

        public string GetTitle()
        {
            // The Task stage prefers the added title and falls back to the prop name.
            return GetStatus() switch
            {
                Status.Seed => Seed.name,
                Status.Prop => Prop.name,
                Status.Task => TaskProgress.taskAddition?.title ?? TaskProgress.taskPropName,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public string GetDescription()
        {
            // The Task stage falls back from the detailed description to the custom one, then to
            // the progress name.
            return GetStatus() switch
            {
                Status.Seed => Seed.description,
                Status.Prop => Prop.description,
                Status.Task => TaskProgress.taskAddition?.detailDescription ?? TaskProgress.taskAddition?.customDescription ??
                               TaskProgress.taskProgressName,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public IReadOnlyList<string> GetRewardSeedIds()
        {
            IReadOnlyList<string> seedIds = GetStatus() switch
            {
                Status.Seed => Seed.PropertyTask?.RewardSeedIds,
                Status.Prop => Prop.PropertyTask?.RewardSeedIds,
                Status.Task => TaskProgress.taskRewardSeedIDs,
                _ => throw new ArgumentOutOfRangeException()
            };
            // A missing reward list becomes an empty array, so callers can enumerate the result
            // without null checks.
            return seedIds ?? Array.Empty<string>();
        }

        public IEnumerable<TaskDestination> GetGameDestinations()
        {
            var (games, servers) = GetStatus() switch
            {
                Status.Seed => (Seed.PropertyTask?.GameTypes, Seed.PropertyTask?.ServerNames),
                Status.Prop => (Prop.PropertyTask?.GameTypes, Prop.PropertyTask?.ServerNames),
                Status.Task => (TaskProgress?.TaskServerGames(), TaskProgress?.taskServers),
                _ => throw new ArgumentOutOfRangeException()
            };

            // Keeps only destinations whose hyperlink is a GameHyperlink.
            return ExtendTaskProgressEvent
                .CreateTaskDestinationsFromGameAndServer(games, servers, true)
                .Where(d => d.hyperlink is GameHyperlink);
        }

        /// <summary>
        /// Two items match only when they are in the same stage and share that stage's id, so a
        /// seed and a prop never match, whatever their ids.
        /// </summary>
        public bool IsSameEntity(PropTask other)
        {
            return other != null &&
                   GetStatus() == other.GetStatus() &&
                   GetStatus() switch
                   {
                       Status.Seed => Seed.seedId == other.Seed.seedId,
                       Status.Prop => Prop.propId == other.Prop.propId,
                       Status.Task => TaskProgress.ID.Equals(other.TaskProgress.ID),
                       _ => throw new ArgumentOutOfRangeException()
                   };
        }
    }
}
