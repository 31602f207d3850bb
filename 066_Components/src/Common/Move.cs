/*
 * Describes one playable move either as an exact card array or as a list of card conditions, and
 * tests hand selections against it; Cards, when set, always takes precedence over Filters. Match
 * checks a full selection, while CanContains and Has test a single card. SubMatch completes a
 * partial selection from a pool, using ToCountConds to turn adjacent repeated conditions into
 * counts and Remove to take cards out by card id.
 */
using System.Collections.Generic;
using System.Linq;
using PokerGames.BT.Script;

namespace Common
{
    public class Move
    {
        public object RawMove;
        public object[] Cards;
        public CardCondition[] Filters;

        public bool Match(IReadOnlyList<object> cards)
        {
            // Exact moves compare in order, so the same cards picked in another order do not
            // match.
            if (Cards != null) return Cards.SequenceEqual(cards);
            if (Filters != null)
            {
                // Each filter consumes its own card from a copy, so one card cannot satisfy two
                // filters; cards still left in rest do not change the result.
                var rest = new List<object>(cards);
                foreach (var filter in Filters)
                {
                    int index = rest.FindIndex(c => filter.Match(c));
                    if (index < 0) return false;
                    rest.RemoveAt(index);
                }
                return true;
            }
            return false;
        }

        public bool CanContains(object card)
        {
            if (Cards != null) return Cards.Any(c => c == card);
            return Filters != null && Filters.Any(f => f.Match(card));
        }

        public bool Has(object card)
        {
            if (Cards != null) return Cards.Contains(card);
            if (Filters != null)
            {
                // For condition moves, Has rebuilds a condition from the card's number and suit
                // and looks for a filter with that same condition, rather than a filter that
                // matches the card.
                var cond = new CardCondition
                {
                    Num = ExtendPokerCard.ToUCardNo(ExtendPokerCard.GetCardNum(card)),
                    Suit = ExtendPokerCard.ToCardSuit(ExtendPokerCard.GetCardSuit(card))
                };
                return Filters.Any(f => f.SameCondition(cond));
            }
            return false;
        }

        /// <summary>
        /// Whether the picked cards can all be part of this move, with the rest of it taken from
        /// the pool (never from excludes). Item2 holds the cards the move still needs, chosen per
        /// condition by filterFn first and then in pool order; it is null when there is no match.
        /// </summary>
        public (bool, List<object>) SubMatch(IReadOnlyList<object> picked, IEnumerable<object> pool,
            IEnumerable<object> excludes, CardsFilter.FilterFn filterFn)
        {
            // Candidates are the pool minus excludes, with the picked cards removed by card id so
            // they are not counted twice.
            var rest = pool.Where(c => !excludes.Contains(c)).ToList();
            foreach (var card in picked) Remove(rest, card, nameof(SubMatch));
            var need = new List<object>();
            if (Cards != null)
            {
                need.AddRange(Cards);
                foreach (var card in picked)
                {
                    if (!need.Contains(card)) return (false, null);
                    need.Remove(card);
                }
                // need now holds the exact cards not yet picked, and each one must still be
                // available in rest.
                return need.All(rest.Contains) ? (true, need) : (false, null);
            }
            if (Filters == null) return (false, null);

            // Example: filters [A, A, B] become A with count 2 and B with count 1; a picked card
            // matching A leaves A at 1, so one more A card and one B card are needed.
            var conds = ToCountConds(Filters);
            foreach (var card in picked)
            {
                // Each picked card uses up the first condition with count left that it matches; a
                // card matching none fails the whole move.
                var cond = conds.FirstOrDefault(c => c.Count > 0 && c.Cond.Match(card));
                if (cond == null) return (false, null);
                cond.Count--;
            }
            foreach (var cond in conds.Where(c => c.Count > 0))
            {
                var candidates = rest.Where(c => cond.Cond.Match(c)).ToList();
                if (candidates.Count < cond.Count) return (false, null);
                // The filter may return too few or too many cards; Take caps the result and the
                // next line fills any gap from candidates in pool order.
                var chosen = filterFn(this, candidates, cond.Count).Take(cond.Count).ToList();
                chosen.AddRange(candidates.Where(c => !chosen.Contains(c)).Take(cond.Count - chosen.Count));
                // Chosen cards leave rest so that a later condition cannot reuse them.
                foreach (var card in chosen) Remove(rest, card, nameof(SubMatch));
                need.AddRange(chosen);
            }
            return (true, need);
        }

        private static List<CountCondition> ToCountConds(IEnumerable<CardCondition> conds)
        {
            var result = new List<CountCondition>();
            CountCondition last = null;
            foreach (var cond in conds)
            {
                // Only adjacent equal conditions merge; the same condition appearing again later
                // becomes a separate entry.
                if (last != null && last.Cond.SameCondition(cond))
                {
                    last.Count++;
                }
                else
                {
                    last = new CountCondition { Cond = cond, Count = 1 };
                    result.Add(last);
                }
            }
            return result;
        }

        private static void Remove(List<object> list, object item, string tag)
        {
            // Matches by card id rather than by reference and removes only the first hit; a card
            // that is not found is logged and skipped.
            int index = list.FindIndex(c => ExtendPokerCard.GetCardId(c).Equals(ExtendPokerCard.GetCardId(item)));
            if (index < 0)
            {
                DebugWrapper.LogError($"[{tag}] can not remove {item} from list!");
                return;
            }
            list.RemoveAt(index);
        }

        private class CountCondition
        {
            public CardCondition Cond;
            public int Count;
        }
    }
}
