/*
 * Turns server events, task progress and rank-board changes into hyperlink actions that open or
 * sync hyperlinks, and reports app pause and resume. Stateless triggers fire once, when a task
 * count or rank time crosses its target. Stateful links are recomputed by a debounced Execute: the
 * active source's Open links are opened, and links of any type opened earlier but no longer active
 * are replaced by their reset version. While stateful links stay open, Execute schedules a recheck
 * every five seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.DataCenter;
using Components.RankBoard;
using Components.Topic;
using Components.TopicModel;
using GameBase.Http;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Hyperlink;
using UnityEngine;
using ViewComponents.Async;
using IHyperlink = Nornerio.CoreData.Hyperlink.IHyperlink;

namespace Components.TopicApp.HyperlinkApp
{
    public class HyperlinkTriggerApp : ATopicApp
    {
        /// <summary>
        /// Server time in ms of the previous CheckStatelessLink call; -1 means it has not run yet,
        /// so the first call only records the time.
        /// </summary>
        private long _lastExecuteTime = -1;
        /// <summary>
        /// Stateful hyperlinks opened by the last Execute; the next Execute sends reset links for
        /// the types among them that are no longer active.
        /// </summary>
        private IHyperlink [] _openedStatus = {};

        protected override IEnumerable<IDisposable> SubscribeTopic( PubSub topics )
        {
            yield return topics.Subscribe<AuthSuccessTopic>(OnAuthSuccessTopic);
            yield return topics.Subscribe<ReceivedServerEventTopic>(OnReceivedServerEventTopic);
            yield return topics.Subscribe<TaskProgressesSyncedTopic>(RefreshStatefulLink);
            yield return topics.Subscribe<TaskProgressUpdateTopic>(OnTaskProgressUpdateTopic);
            yield return topics.Subscribe<RankBoardInfoSyncedTopic>(OnRankInfoUpdated);
            yield return topics.Subscribe<RankSignUpInfosSyncedTopic>(OnRankInfoUpdated);
            yield return topics.Subscribe<AppResumeTopic>(OnAppResume);
        }

        /// <summary>
        /// Legacy task events are converted to a TaskProgressEvent so that their task triggers join
        /// the event's own triggers. Only EventReceived and TaskJump triggers fire here, stateful
        /// actions included.
        /// </summary>
        private void OnReceivedServerEventTopic( ReceivedServerEventTopic topic )
        {
            #region 兼容老的任务系统

            TaskProgressEvent currentTaskProgress = null;
            switch ( topic.RawServerEventData )
            {
                case ServerTaskEventData rawCurrent:
                    currentTaskProgress = TaskEventConverter.Convert( rawCurrent );
                    break;

                case ServerTaskExpiredEventData rawExpired:
                    currentTaskProgress = TaskEventConverter.Convert( rawExpired );
                    break;
            }

            #endregion

            ( topic.RawServerEventData.HyperlinkTriggers ?? Enumerable.Empty<HyperlinkTrigger>() )
                 .Concat( GetSafeTaskTriggers( currentTaskProgress ) )
                 .Where( t => t.HyperlinkTriggerType == HyperlinkTriggerType.EventReceived ||
                              t.HyperlinkTriggerType == HyperlinkTriggerType.TaskJump )
                 .SelectMany( TriggerToHyperlinkActions )
                 .ForEach( DoHyperlinkAction );
        }

        private void OnAuthSuccessTopic( AuthSuccessTopic topic )
        {
            // A re-auth of the same user does not recompute stateful links.
            if ( topic.IsUserChanged ) RefreshStatefulLink();
        }

        private void OnTaskProgressUpdateTopic( TaskProgressUpdateTopic topic )
        {
            var task = topic.TaskProgressEvent;
            // A TaskLifetime trigger fires only when taskFinished equals its target exactly, e.g.
            // taskTarget 20 and LifetimeFrom 0.25 fire at 5. Stateful actions are skipped here and
            // left to RefreshStatefulLink.
            GetSafeTaskTriggers( task )
               .Where( t => t.HyperlinkTriggerType == HyperlinkTriggerType.TaskLifetime )
               .Where( t => task.taskFinished == GetTaskLifetimeTarget( task, t ) )
               .SelectMany( TriggerToHyperlinkActions )
               .Where( a => !a.IsStateful() )
               .ForEach( DoHyperlinkAction );

            RefreshStatefulLink();
        }

        private void OnRankInfoUpdated()
        {
            RefreshStatefulLink();
            CheckStatelessLink();
        }

        /// <summary>
        /// Fires RankJoinedLifetime triggers whose target time falls in (lastTime, nowTime], so
        /// each target fires once across consecutive calls: with last 1000, now 2000 and target
        /// 1500 it fires, and the next call starts from 2000.
        /// </summary>
        private void CheckStatelessLink()
        {
            var lastTime = _lastExecuteTime;
            var nowTime  = App.database.NowMsInPropSvr;
            // Stored before the rank null check, so the window advances even when there is no rank
            // data.
            _lastExecuteTime = nowTime;
            if ( lastTime == -1 ) return; // skip the first execution(compatible)

            var ranks = App.database.CurrentRankData;
            if ( ranks == null ) return;

            ranks.Values
                 .Where( r => IsValidRank( r, nowTime ) )
                 .SelectMany( r => GetSafeRankTriggers( r )
                                  .Where( t => t.HyperlinkTriggerType == HyperlinkTriggerType.RankJoinedLifetime )
                                  .Where( t =>
                                   {
                                       var target = GetRankJoinedLifetimeTarget( r, t );
                                       return lastTime < target && target <= nowTime;
                                   } )
                                  .SelectMany( TriggerToHyperlinkActions )
                                  .Where( a => !a.IsStateful() ) )
                 .ForEach( DoHyperlinkAction );
        }

        /// <summary>
        /// Non-null while an Execute is pending, so refresh requests made during its half-second
        /// wait are merged into that run.
        /// </summary>
        private Task _delayToRefreshStatefulLink;
        /// <summary>
        /// Non-null while a five-second recheck is pending, which keeps at most one recheck queued.
        /// </summary>
        private Task _delayToCheckStatefulLink;

        private async Task Execute()
        {
            await new WaitForSeconds( 0.5f );
            try
            {
                var links = GetCurrentStatefulLinkAction()
                           .Where( a => a.ActionType == HyperlinkActionType.Open )
                           .Select( a => a.Hyperlink )
                           .ToArray();

                // Keyed by runtime type: earlier links are first mapped to their reset links, then
                // overwritten by current links of the same type. With A (type X) and B (type Y)
                // opened before and only C (type X) now, C and the reset of B are opened.
                var linkMap = new Dictionary<Type, IHyperlink>();
                foreach ( var status in _openedStatus )
                {
                    linkMap[status.GetType()] = status.GetResetStatusHyperlink();
                }
                foreach ( var link in links )
                {
                    linkMap[link.GetType()] = link;
                }
                // Saved before opening, so the reset set for the next run is the links chosen now,
                // even if opening throws.
                _openedStatus = links;

                linkMap.Values
                       .Select( link => new HyperlinkAction( HyperlinkActionType.Open, link ) )
                       .ForEach( DoHyperlinkAction );
            }
            catch ( Exception e )
            {
                DebugWrapper.LogException( e );
            }
            finally
            {
                // Cleared in finally so a failed run does not block later refreshes.
                _delayToRefreshStatefulLink = null;
            }

            // As long as any stateful link is open, another refresh runs five seconds later, which
            // picks up rank targets reached through time alone.
            if ( _openedStatus.Length > 0 && _delayToCheckStatefulLink == null )
            {
                _delayToCheckStatefulLink = DelayToCheckStatefulLink();
            }
        }

        private async Task DelayToCheckStatefulLink()
        {
            // The field is cleared only after RefreshStatefulLink has started an Execute that is
            // still in its half-second wait, so that Execute can queue the next recheck.
            await new WaitForSeconds( 5 );
            RefreshStatefulLink();
            _delayToCheckStatefulLink = null;
        }

        private void RefreshStatefulLink()
        {
            if ( _delayToRefreshStatefulLink == null ) _delayToRefreshStatefulLink = Execute();
        }

        /// <summary>
        /// Chooses one source of stateful actions: the rank when only it has an active one, the
        /// task when only it does, and the rank when both do and rankTarget &gt;= taskTarget.
        /// Returns empty when neither is active.
        /// </summary>
        private IEnumerable<HyperlinkAction> GetCurrentStatefulLinkAction()
        {
            var now = App.database.NowMsInPropSvr;
            (RankBoardData rankData, long rankTarget, IEnumerable<HyperlinkAction> rankActions) = _rankStatefulLinkSelector.GetActiveStateful( App.database.CurrentRankData
                                                                                                                                                 ?.Values.Where( r => IsValidRank( r, now ) )
                                                                                                                                                 .ToArray() );
            (TaskProgressEvent taskProgress, long taskTarget, IEnumerable<HyperlinkAction> taskActions) = _taskStatefulLinkSelector.GetActiveStateful( App.database.TaskProgresses.Values.Where( t => !PropTaskApp.MainlineTaskCore.IsFinish( t, App.database ) )
                                                                                                                                                        .ToArray() );
            var actions = Enumerable.Empty<HyperlinkAction>();
            if ( taskProgress != null && rankData != null )
            {
                actions = rankTarget >= taskTarget //
                              ? rankActions
                              : taskActions;
            }
            else if ( taskProgress != null )
            {
                actions = taskActions;
            }
            else if ( rankData != null )
            {
                actions = rankActions;
            }
            return actions;
        }

        /// <summary>
        /// Task selector: TaskLifetime triggers, target is a finished count, active once
        /// taskFinished reaches it; StartTimeStamp is passed as the last argument.
        /// </summary>
        private readonly StatefulLinkSelector<TaskProgressEvent, int> _taskStatefulLinkSelector = new StatefulLinkSelector<TaskProgressEvent, int>(
            d => GetSafeTaskTriggers( d )
               .Where( t => t.HyperlinkTriggerType == HyperlinkTriggerType.TaskLifetime ),
            GetTaskLifetimeTarget,
            ( t, target ) => t.taskFinished >= target,
            t => t.StartTimeStamp );

        /// <summary>
        /// Rank selector: RankJoinedLifetime triggers, target is a server time in ms, active once
        /// the current server time reaches it; SignUpTime is passed as the last argument.
        /// </summary>
        private readonly StatefulLinkSelector<RankBoardData, long> _rankStatefulLinkSelector = new StatefulLinkSelector<RankBoardData, long>(
            data => GetSafeRankTriggers( data )
               .Where( t => t.HyperlinkTriggerType == HyperlinkTriggerType.RankJoinedLifetime ),
            GetRankJoinedLifetimeTarget,
            ( r, target ) => App.database.NowMsInPropSvr >= target,
            r => r.SignUpTime );

        /// <summary>
        /// LifetimeFrom scales the task target; a fractional product is rounded to the nearest
        /// integer, halves to even, so 10 * 0.25 gives 2.
        /// </summary>
        private static int GetTaskLifetimeTarget( TaskProgressEvent t, HyperlinkTrigger trigger ) => Convert.ToInt32( t.taskTarget * trigger.LifetimeFrom );

        /// <summary>
        /// A point within the rank period measured from its start: start 1000, end 5000 and
        /// LifetimeFrom 0.5 give 3000.
        /// </summary>
        private static long GetRankJoinedLifetimeTarget( RankBoardData r, HyperlinkTrigger trigger ) => Convert.ToInt64( ( r.info.endTime - r.info.startTime ) * trigger.LifetimeFrom ) + r.info.startTime;

        /// <summary>
        /// A rank counts only when the user signed up, info exists, and now lies after its start
        /// and before its finish.
        /// </summary>
        private static bool IsValidRank( RankBoardData r, long now ) => r.IsSigned && r.info != null && r.info.IsBegan( now ) && !r.info.IsFinished( now );

        /// <summary>
        /// Null at any step (task, addition or trigger list) yields an empty sequence, and null
        /// entries are dropped.
        /// </summary>
        private static IEnumerable<HyperlinkTrigger> GetSafeTaskTriggers( TaskProgressEvent task ) => task?.taskAddition?.Triggers?.Where( t => t != null ) ?? Enumerable.Empty<HyperlinkTrigger>();
        private static IEnumerable<HyperlinkTrigger> GetSafeRankTriggers( RankBoardData   data ) => data?.info?.eventTriggers?.Where( t => t != null ) ?? Enumerable.Empty<HyperlinkTrigger>();

        /// <summary>
        /// Each non-null hyperlink in the trigger becomes one action carrying the normalized action
        /// type; a null Hyperlinks list yields none.
        /// </summary>
        public static IEnumerable<HyperlinkAction> TriggerToHyperlinkActions( HyperlinkTrigger t )
        {
            var action = FormatActionType( t.HyperlinkActionType );
            return t.Hyperlinks?.Where( h => h != null ).Select( h => new HyperlinkAction( action, h ) ) ??
                   Enumerable.Empty<HyperlinkAction>();
        }

        private static HyperlinkActionType FormatActionType( HyperlinkActionType typeDataFromServer )
        {
            switch ( typeDataFromServer )
            {
                case HyperlinkActionType.Open:
                // OpenOrRequest is treated as a plain Open. Unknown server values become Undefined,
                // which DoHyperlinkAction ignores.
                case HyperlinkActionType.OpenOrRequest: return HyperlinkActionType.Open;
                case HyperlinkActionType.Sync:       return HyperlinkActionType.Sync;
                default:                                return HyperlinkActionType.Undefined;
            }
        }

        /// <summary>
        /// Executes one action: Open starts OpenAsync without awaiting it, so the catch sees only
        /// exceptions thrown before the call returns; Sync forces SyncHyperlinkData to run.
        /// </summary>
        private void DoHyperlinkAction( HyperlinkAction action )
        {
            switch ( action.ActionType )
            {
                case HyperlinkActionType.Open:
                    try
                    {
                        App.openerHub.OpenAsync( action.Hyperlink );
                    }
                    catch ( Exception e ) { DebugWrapper.LogException( e ); }

                    break;
                case HyperlinkActionType.Sync:
                    App.dataUpdater.SyncHyperlinkData( action.Hyperlink ).ForceRun();
                    break;
                // Unreachable for actions built by TriggerToHyperlinkActions, since
                // FormatActionType maps every value to Open, Sync or Undefined.
                default: throw new ArgumentOutOfRangeException();
                case HyperlinkActionType.Undefined: break;
            }
        }

        /// <summary>
        /// IsResume false means a pause: it is reported as an app-pause report hyperlink, except on
        /// Android, where nothing is sent. A resume sends an app-resume report; both are EDN maps
        /// parsed by Clj.Read.
        /// </summary>
        private void OnAppResume( AppResumeTopic topic )
        {
            if ( !topic.IsResume )
            {
                if ( FeatureConfig.IsAndroid ) return;
                AppIntegrated.HyperlinkContext.OpenHyperlinks(
                    Clj.Read( @"{:hyperlink/type :hyperlink.type/report
                                :action/id      :action/app-pause}" ) );
                return;
            }

            AppIntegrated.HyperlinkContext.OpenHyperlinks(
                Clj.Read( @"{:hyperlink/type :hyperlink.type/report
                                :action/id      :action/app-resume}" ) );
        }
    }
}
