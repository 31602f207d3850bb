/*
 * Suggests which cards to add to or remove from the player's selection after a click. GetAdvise
 * returns default when the click is not a selecting move or TryGetSameGroupCards fails; otherwise
 * it runs DoAdviseFlows, which tries an ordered list of lazy matchers and keeps the first non-null
 * result. If nothing matches and sliding update is enabled, it rolls back the first recorded step
 * and retries without those cards. The retry mutates context.steps, context.pickedCards and
 * SlidingUpdatePicked, so the change persists for later calls.
 */
using Components.Card;
using ChinesePokerAI;
using System.Linq;
using System.Collections.Generic;
using System;

namespace Common.Advisors
{
    /// <summary>
    /// 默认牌型推荐
    /// </summary>
    public class DefaultAdvisor : IPickCardAdvisor
    {
        public Nornerio.Bamboo.Debug.ILogger Logger { get; set; }

        public AdvisorResult GetAdvise(object clicked, object[] selects, CardAdvisorContext context)
        {
            // groupOthers, filled here, is passed to both DoAdviseFlows calls so the selection can
            // be widened with the clicked card's group.
            if (!PokerCardUtils.IsSelectMove(clicked) || !PokerCardUtils.TryGetSameGroupCards(clicked, false, out var groupOthers))
            {
                Logger?.Log($"\t未选中/取消选牌，不做推荐");
                return default;
            }

            var advRes = DoAdviseFlows(selects, groupOthers, context);
            if (advRes != null) return advRes.Value;
            
            // The rollback runs only after the direct flows fail, and only when
            // SlidingUpdatePicked is set and at least one step exists.
            if (!context.SlidingUpdatePicked || context.steps.Count < 1) return default;
            Logger?.Log($"\t「真实点选的牌」不合法，滑动更新pickedCards");

            // extra is the lead card of steps[0] plus any cards its proposal added. For example,
            // lead A with needAddObj [B, C] gives extra [B, C, A].
            var lastStepAndPickedCard = context.steps[0];
            var another = lastStepAndPickedCard.proposal.needAddObj;
            var extra = another != null
                ? another
                    .Append(lastStepAndPickedCard.lead)
                    .ToArray()
                : new[] { lastStepAndPickedCard.lead };
            // Both lists drop their first entry, and the flag is cleared so a later call does not
            // roll back again unless it is set anew.
            context.steps.RemoveAt(0);
            context.pickedCards.RemoveAt(0);
            context.SlidingUpdatePicked = false;

            // Retries with the rolled-back cards taken out of the current selection.
            var reCalcFilter = selects.Except(extra).ToArray();
            advRes = DoAdviseFlows(reCalcFilter, groupOthers, context);
            if (advRes != null)
            {
                var matchRes = advRes.Value;
                // The rolled-back cards must also be deselected, so they are put in front of any
                // removals the retry produced.
                if (matchRes.needRemoveObj == null)
                {
                    matchRes.needRemoveObj = extra;
                }
                else
                {
                    matchRes.needRemoveObj = extra.Concat(matchRes.needRemoveObj).ToList();
                }
                return matchRes;
            }
            Logger?.Log($"\t根据当前选择，未能完成推荐。所选牌不可打出");
            return default;
        }

        /// <summary>
        /// Builds every matcher as a Func first; none runs until the loop, so once one succeeds the
        /// later IntersectionOfMoves calls are skipped. Null entries are skipped by ?.Invoke. With
        /// GroupFirst, the grouped selection is tried before the plain one, both for exact matches
        /// and for subsets; otherwise the plain selection comes first. The last two entries exist
        /// only with GroupSelection and try the really picked cards alone, asking to remove the
        /// other selected cards.
        /// </summary>
        AdvisorResult? DoAdviseFlows(object[] selects, IList<object> groupOthers, CardAdvisorContext context)
        {
            // True only when grouping is on and the clicked card's group has other cards. Both
            // grouped matchers list groupOthers as cards to add.
            var ungroupable = context.GroupSelection && groupOthers.Any();
            var groupedSelects = selects.Concat(groupOthers).ToArray();
            var groupedWithPicked = ungroupable ? Match("「已选中+当前组」", groupedSelects, groupOthers) : null;
            var noStep = ungroupable ? MatchBestSubset("「已选中+当前组」", groupedSelects, context.unPickedCards, groupOthers) : null;
            var flows = new Func<AdvisorResult?>[]
            {
                context.GroupFirst ? groupedWithPicked : null,
                Match("已选中", selects),
                !context.GroupFirst ? groupedWithPicked : null,
                context.GroupFirst ? noStep : null,
                MatchBestSubset("已选中", selects, context.unPickedCards),
                !context.GroupFirst ? noStep : null,

                context.GroupSelection ? Match("「真实点选的牌」", context.pickedCards.ToArray(), extraRemove: selects.Except(context.pickedCards).ToList()) : null,
                context.GroupSelection ? MatchBestSubset("「真实点选的牌」", context.pickedCards, context.unPickedCards, extraRemove: selects.Except(context.pickedCards).ToList()) : null,
            };
            foreach (var flow in flows)
            {
                var res = flow?.Invoke();
                if (res != null)
                    return res.Value;
            }

            return null;

            // Exact test: if possibleMoves.MatchAny accepts toMatch, the result carries extraAdd
            // and extraRemove unchanged.
            Func<AdvisorResult?> Match(string tag, object[] toMatch, IList<object> extraAdd = null, IList<object> extraRemove = null) => () =>
            {
                if (context.possibleMoves.MatchAny(toMatch))
                {
                    Logger?.Log($"\t{tag}可出，补充：{PokerCardUtils.FormatCards(extraAdd)}，去除：{PokerCardUtils.FormatCards(extraRemove)}");
                    return new AdvisorResult()
                    {
                        needAddObj = extraAdd,
                        needRemoveObj = extraRemove
                    };
                }
                return null;
            };

            // Subset test: IntersectionOfMoves gives a card list for toMatch while keeping the
            // excludes out. When it is non-null, needAddObj is that list followed by extraAdd.
            Func<AdvisorResult?> MatchBestSubset(string tag, IReadOnlyList<object> toMatch, IEnumerable<object> excludes, IList<object> extraAdd = null, IList<object> extraRemove = null) => () =>
            {
                var best = context.IntersectionOfMoves(toMatch, excludes);
                if (best != null)
                {
                    Logger?.Log($"\t{tag}是某个可出牌型的子集，推荐最小子集。补充: {PokerCardUtils.FormatCards(extraAdd)}，去除：{PokerCardUtils.FormatCards(extraRemove)}，推荐：{PokerCardUtils.FormatCards(best)}");
                    return new AdvisorResult
                    {
                        needAddObj = extraAdd != null ? best.Concat(extraAdd).ToList() : best,
                        needRemoveObj = extraRemove
                    };
                }
                return null;
            };
        }
    }

    /// <summary>
    /// Always returns default, meaning no advice; Logger is not used by its own code.
    /// </summary>
    public class NoAdvisor : IPickCardAdvisor
    {
        public AdvisorResult GetAdvise(object clicked, object[] selects, CardAdvisorContext context)
        {
            return default;
        }
        public Nornerio.Bamboo.Debug.ILogger Logger { get; set; }
    }
}
