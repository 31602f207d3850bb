/*
 * Defines message classes for scene changes, rank board syncs, sign-up lists and user prop info,
 * each carrying old and new or synced values. It adds async helpers that turn a sign-up list into
 * rank board records, and two IDatabaseUpdateTask implementations. UpdateWithConditionTask calls a
 * task factory only when a predicate holds. UpdateWithMinDurationTask builds on it so that each
 * run starts at least a set interval after the previous one started.
 */
using System.Collections.Generic;
using Components.RankBoard;
using Components.User;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Pattern.Extends.Prop;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;

namespace Components.DataCenter
{
    public class UserSceneUpdatedTopic
    {
        public readonly UserScene OldScene;
        public readonly UserScene NewScene;

        public UserSceneUpdatedTopic(UserScene oldScene, UserScene newScene)
        {
            OldScene = oldScene;
            NewScene = newScene;
        }
    }
    public class RankBoardInfoSyncedTopic
    {
        public readonly RankBoardInfo Info;

        public RankBoardInfoSyncedTopic(RankBoardInfo info)
        {
            Info = info;
        }
    }

    public class RankSignUpInfosSyncedTopic
    {
        public readonly IReadOnlyList<SignUpInfo> SignUpInfos;

        public RankSignUpInfosSyncedTopic(SignUpInfo[] signUpInfos)
        {
            // The caller's array is stored as the read-only list without a copy, so later changes
            // to that array show through.
            SignUpInfos = signUpInfos;
        }
    }

    public static class ExtendRankBoard
    {
        public static async System.Threading.Tasks.Task<RankBoardInfo[]> ToRankBoardInfos(
            this System.Threading.Tasks.Task<SignUpInfo[]> signUpInfosTask)
        {
            var signUpInfos = await signUpInfosTask;
            // WhenAll enumerates the Select and starts one sync per sign-up concurrently, and
            // results keep sign-up order; if any sync faults, the await throws.
            var rankBoardInfos =await System.Threading.Tasks.Task.WhenAll(System.Linq.Enumerable.Select(signUpInfos, x =>
            {
                return App.dataUpdater.SyncRankBoardInfo(x.rankId);
            }));
            // Null results are dropped, so three sign-ups with one null sync give two infos.
            var notNullRankBoardInfos =
                System.Linq.Enumerable.Where(rankBoardInfos, x => x != null);
            return System.Linq.Enumerable.ToArray(notNullRankBoardInfos);
        }

        public static async System.Threading.Tasks.Task<RankBoardData[]> ToRankBoardDatas(
            this System.Threading.Tasks.Task<SignUpInfo[]> signUpInfosTask)
        {
            var signUpInfos = await signUpInfosTask;
            // Same pattern as above, fetching full rank board data per sign-up.
            var rankBoardDatas = await System.Threading.Tasks.Task.WhenAll(
                System.Linq.Enumerable.Select(signUpInfos, x => { return App.dataUpdater.SyncRankBoardData(x.rankId); })
            );
            var notNullRankBoardDatas =
                System.Linq.Enumerable.Where(rankBoardDatas, x => x != null);
            return System.Linq.Enumerable.ToArray(notNullRankBoardDatas);
        }
    }


    public class UpdateWithConditionTask : IDatabaseUpdateTask
    {
        private System.Func<System.Threading.Tasks.Task> _taskCreator;
        private System.Func<bool> _conditionDelegate;

        public UpdateWithConditionTask(System.Func<System.Threading.Tasks.Task> taskCreator,
            System.Func<bool> conditionDelegate)
        {
            _taskCreator = taskCreator;
            _conditionDelegate = conditionDelegate;
        }

        public System.Threading.Tasks.Task Run()
        {
            // The predicate is checked on every call; when it is false the factory is not invoked
            // and an already-completed task is returned.
            if (_conditionDelegate() == false)
            {
                return System.Threading.Tasks.Task.CompletedTask;
            }

            return _taskCreator();
        }
    }

    public class UpdateWithMinDurationTask : IDatabaseUpdateTask
    {
        private System.TimeSpan TriggerMinDuration { get; }
        private readonly IDatabaseUpdateTask _updateTask;
        /// <summary>
        /// This starts at DateTime.MinValue, so the first Run always triggers.
        /// </summary>
        private System.DateTime _nextUpdateTime;

        public UpdateWithMinDurationTask(System.Func<System.Threading.Tasks.Task> taskCreator,
            System.TimeSpan minTriggerDuration)
        {
            TriggerMinDuration = minTriggerDuration;
            // The reset runs before the factory, so the window counts from each run's start, and a
            // run still in progress does not block the next one once the interval has passed.
            _updateTask = new UpdateWithConditionTask(WrapTask(taskCreator, ResetNextUpdateTime), ShouldTrigger);
        }

        private System.Func<System.Threading.Tasks.Task> WrapTask(System.Func<System.Threading.Tasks.Task> task,
            System.Action action)
        {
            return () =>
            {
                action();
                return task();
            };
        }


        private void ResetNextUpdateTime()
        {
            // With a 10 second interval, a run at t=0 sets this to t=10; calls at t=5 return a
            // completed task and a call at t=11 runs.
            _nextUpdateTime = System.DateTime.Now + TriggerMinDuration;
        }

        private bool ShouldTrigger()
        {
            // The comparison is strict, so a call landing exactly on the boundary does not run.
            return _nextUpdateTime < System.DateTime.Now;
        }

        public System.Threading.Tasks.Task Run()
        {
            return _updateTask.Run();
        }
    }

    public class UserPropInfoUpdatedTopic
    {
        public readonly UserPropInfo OldUserInfo;
        public readonly UserPropInfo NewUserInfo;

        public UserPropInfoUpdatedTopic(UserPropInfo oldUserInfo, UserPropInfo newUserInfo)
        {
            OldUserInfo = oldUserInfo;
            NewUserInfo = newUserInfo;
        }
    }
}
