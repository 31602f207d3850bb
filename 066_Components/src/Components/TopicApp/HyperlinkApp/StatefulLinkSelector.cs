/*
 * Picks, from a set of data items, the one whose reached hyperlink triggers call for stateful
 * actions, and returns those actions. Four constructor delegates supply the data-specific parts:
 * which triggers to consider, each trigger's target, whether that target is reached, and the
 * active time used for ranking. Among the qualifying items it takes the one with the largest
 * active time. Within that item it takes the largest target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink;

namespace Components.TopicApp.HyperlinkApp
{
    /// <summary>
    /// 状态型超链接筛选器
    /// 从数据源中筛选出满足：
    /// 1. 满足触发标准 2. 含有状态型超链接的有效数据
    /// </summary>
    /// <typeparam name="TData">数据的类型</typeparam>
    /// <typeparam name="TTarget">超链接触发对应的数据的类型</typeparam>
    internal class StatefulLinkSelector<TData, TTarget>
        where TData : class
    {
        private readonly Func<TData, IEnumerable<HyperlinkTrigger>> _getValidTriggers;
        private readonly Func<TData, HyperlinkTrigger, TTarget> _getTarget;
        private readonly Func<TData, TTarget, bool> _isTriggered;
        private readonly Func<TData, long> _getActiveTimeForSort;

        /// <param name="getValidTriggers">获取用于筛选的有效触发方式</param> 
        /// <param name="getTarget">获取目标对象</param> 
        /// <param name="isTriggered">目标是否满足触发标准</param> 
        /// <param name="getActiveTimeForSort">生效时长（用于排序）</param> 
        public StatefulLinkSelector(Func<TData, IEnumerable<HyperlinkTrigger>> getValidTriggers,
                                    Func<TData, HyperlinkTrigger, TTarget> getTarget,
                                    Func<TData, TTarget, bool> isTriggered,
                                    Func<TData, long> getActiveTimeForSort)
        {
            _getValidTriggers = getValidTriggers;
            _getTarget = getTarget;
            _isTriggered = isTriggered;
            _getActiveTimeForSort = getActiveTimeForSort;
        }

        /// <returns>
        /// item1: 满足条件的数据中生效时长最大的数据（若不存在则为null）
        /// item2: 该数据的生效时长
        /// item3: 应触发的状态型超链接（若不存在默认null）
        /// </returns>
        public (TData data, long validTime, IEnumerable<HyperlinkAction> actions) GetActiveStateful(IEnumerable<TData> data)
        {
            // 筛选出满足触发标准的、含有状态型超链接的数据
            // item1: 满足条件的数据
            // item2: 每个有效触发方式以及对应的生效目标。（目标未满足触发标准、没有状态型超链接的都不包含在内）
            var satisfiedData = new List<(TData item1, List<(TTarget item1, HyperlinkAction[] item2)> item2)>();
            // A null source is treated as empty, which leads to the (null, 0, null) result.
            foreach (var d in data ?? Enumerable.Empty<TData>())
            {
                var validTriggers = _getValidTriggers(d);
                var validTargetTriggers = new List<(TTarget item1, HyperlinkAction[] item2)>();
                foreach (var t in validTriggers)
                {
                    var target = _getTarget(d, t);
                    if (!_isTriggered(d, target))
                        continue;
                    // Only actions accepted by ExtendHyperlinkStatus.IsStateful are kept; a
                    // reached trigger with none of them is skipped.
                    var actions = HyperlinkTriggerApp.TriggerToHyperlinkActions(t).Where(a => ExtendHyperlinkStatus.IsStateful(a)).ToArray();
                    if (actions.Length == 0)
                        continue;

                    validTargetTriggers.Add((target, actions));
                }

                if (validTargetTriggers.Count > 0)
                    satisfiedData.Add((d, validTargetTriggers));
            }

            if (satisfiedData.Count == 0)
                return (null, 0, null);

            // OrderByDescending is stable, so when active times tie, the earliest item in the
            // input wins. The sort-key delegate runs again for the chosen item in the return
            // statement.
            var (calledData, actionables) = satisfiedData.OrderByDescending(i => _getActiveTimeForSort(i.item1)).First();

            // 最深的触发目标
            var hitProgress = actionables.Select(i => i.item1).Max();
            // 最深的触发目标对应的地应触发的状态型超链接
            var validActions = actionables.Where(i => i.item1.Equals(hitProgress)).SelectMany(i => i.item2);

            return (calledData, _getActiveTimeForSort(calledData), validActions);
        }
    }
}
