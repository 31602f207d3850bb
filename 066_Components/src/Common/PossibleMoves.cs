/*
 * Turns a sequence of Clojure move maps into rules grouped by move length, then answers card
 * queries against them. Build keeps two kinds of moves: literal card lists, whose length is their
 * card count, and "match" moves with a filter condition, whose length is their filter count. Every
 * other move is skipped. MatchAny and Matches look up rules of exactly the given length.
 * ImpossibleCards walks the lengths from shortest to longest. PartialMatchAny and
 * IntersectionOfMoves look at longer moves. Build is the only shown code that fills _ruleMap, and
 * every query reads it.
 */
using ChinesePokerAI;
using Nornerio.Bamboo.Debug;
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.ClojureTool;
using PokerGames.BT.Script;
using static Common.CardsFilter;
using Keyword = clojure.lang.Keyword;

namespace Common
{
    public class PossibleMoves
    {
        private static readonly Keyword KCardsType = Clj.Keyword("cards-type");
        private static readonly Keyword KMatch = Clj.Keyword("match");
        private static readonly Keyword KCardsCond = Clj.Keyword("cards-cond");
        private static readonly Keyword KType = Clj.Keyword("type");
        private static readonly Keyword KFilter = Clj.Keyword("filter");
        private static readonly Keyword KCards = Clj.Keyword("cards");

        /// <summary>
        /// Maps a move length to its moves; an empty card list or empty filter list files a move
        /// under key 0.
        /// </summary>
        private Dictionary<int, List<Move>> _ruleMap;

        public ILogger Logger { get; set; }

        public static PossibleMoves Build(object possibleMoves)
        {
            Dictionary<int, List<Move>> ruleMap = new Dictionary<int, List<Move>>();
            foreach (object move in possibleMoves.CastEnumerable())
            {
                Move rawData;
                int length;
                object moveType = move.Get(KCardsType);
                if (moveType == null)
                {
                    // Sorted with OrderByObjHash, the same ordering MatchAny and Matches apply to
                    // their input before calling Match.
                    object[] cards = move.Get(KCards).CastEnumerable().ToArray().OrderByObjHash();
                    length = cards.Length;
                    rawData = new Move
                    {
                        RawMove = move,
                        Cards = cards
                    };
                }
                else if (KMatch.Equals(moveType))
                {
                    object cardsCondition = move.Get(KCardsCond);
                    object type = cardsCondition.Get(KType);
                    // A match move whose condition type is anything other than filter is dropped.
                    if (!KFilter.Equals(type)) continue;
                    CardCondition[] filters = cardsCondition.Get(KFilter).CastEnumerable().Select(ToCardCondition).ToArray();
                    length = filters.Length;
                    rawData = new Move
                    {
                        RawMove = move,
                        Filters = filters
                    };
                }
                else continue;
                if (!ruleMap.TryGetValue(length, out List<Move> rules))
                {
                    rules = new List<Move>();
                    ruleMap.Add(length, rules);
                }
                rules.Add(rawData);
            }
            return new PossibleMoves
            {
                _ruleMap = ruleMap
            };
        }

        /// <summary>
        /// Enumerable.Except also drops repeats, so a pool of [A, A, B] with B impossible yields
        /// [A].
        /// </summary>
        public List<object> PossibleCards(IEnumerable<object> pool) => pool.Except(ImpossibleCards(pool), PokerCardUtils.PokerIdComparer).ToList();

        public IEnumerable<object> ImpossibleCards(IEnumerable<object> pool)
        {
            // Each card starts as impossible and is cleared once any move of positive length can
            // contain it; length-0 moves are never consulted.
            List<object> maybeImpossibleList = pool.Distinct().ToList();
            foreach (Move move in _ruleMap.Keys.Where(cnt => cnt > 0).OrderBy(i => i).SelectMany(cnt => _ruleMap[cnt]))
            {
                for (int i = 0; i < maybeImpossibleList.Count; i++)
                {
                    if (!move.CanContains(maybeImpossibleList[i])) continue;
                    maybeImpossibleList.RemoveAt(i);
                    // Stepping back after RemoveAt rechecks the element that shifted into slot i.
                    i--;
                }
                if (maybeImpossibleList.Count == 0)
                    break;
            }
            return maybeImpossibleList;
        }

        public bool MatchAny(object[] cards)
        {
            if (cards == null || cards.Length == 0) return false;
            // A null or empty hand returns false even when a length-0 rule exists.
            if (!_ruleMap.TryGetValue(cards.Length, out List<Move> rules)) return false;
            object[] orderedCards = cards.OrderByObjHash();
            return rules.Any(r => r.Match(orderedCards));
        }

        /// <summary>部分与一种牌型匹配</summary>
        public bool PartialMatchAny(IEnumerable<object> pool, object[] cards) => _ruleMap.Any(i => i.Key >= cards.Length && i.Value.Any(r => r.SubMatch(cards, pool, new object[0], NotFilter).Item1));

        public IEnumerable<Move> Matches(IReadOnlyList<object> cards)
        {
            // The result is a lazy Where, so Match runs only when the caller enumerates it.
            if (!_ruleMap.TryGetValue(cards.Count, out List<Move> matchRules)) return new Move[0];
            object[] orderedCards = cards.ToArray().OrderByObjHash();
            return matchRules.Where(r => r.Match(orderedCards));
        }

        public IList<object> IntersectionOfMoves(IEnumerable<object> pool, IReadOnlyList<object> picked, IEnumerable<object> excludes, FilterFn filterFn, Func<Move, bool> avoidMovePred)
        {
            List<object> maybe = null;
            // Only moves longer than the picked cards are kept, each paired with its SubMatch
            // result and its avoid flag.
            var results = _ruleMap
                    .Where(kv => kv.Key > picked.Count)
                    .SelectMany(kv => kv.Value)
                    .Select(m => (move: m, match: m.SubMatch(picked, pool, excludes, filterFn)))
                    .Where(m => m.match.Item1)
                    .Select(m => (avoidFlag: avoidMovePred(m.move), subMatch: m.match))
                    .ToList();
            // Flagged moves are dropped only if an unflagged one remains: with 3 hits and 2
            // flagged, 1 is used; with all 3 flagged, all 3 are used.
            var r = !results.Any(r => !r.avoidFlag) ? 
                results : 
                results.Where(r => !r.avoidFlag);
            Logger?.Log($"\t命中数：{results.Count}, 需避免数：{results.Count(r => r.avoidFlag)}");
            foreach (var (_, (_, unmatch)) in r)
            {
                if (maybe == null)
                {
                    // The first move's leftover list becomes the running result as is.
                    maybe = unmatch;
                }
                else
                {
                    for (int i = 0; i < maybe.Count; i++)
                    {
                        object card = maybe[i];
                        // Remove consumes one copy per kept card, so repeats are counted. With
                        // maybe [A, A, B] and unmatch [A, C], the result is [A] and unmatch ends
                        // as [C].
                        if (!unmatch.Remove(card)) maybe.RemoveAt(i--);
                    }
                }
                Logger?.Log("\t\t处理牌型：" + PokerCardUtils.FormatCards(maybe.Concat(picked)) + ", 处理结果：" + PokerCardUtils.FormatCards(unmatch));
                if (maybe.Count == 0)
                    break;
            }
            // Returns null when no move survives the filtering.
            return maybe;
        }

        public bool HasEmpty() => _ruleMap.ContainsKey(0);
        /// <summary>
        /// True when any length other than 0 is present.
        /// </summary>
        public bool HasNotEmpty() => HasEmpty() ? _ruleMap.Count > 1 : _ruleMap.Count > 0;

        /// <summary>
        /// The ?. passes null through, so a missing suit or number stays null in the condition.
        /// </summary>
        private static CardCondition ToCardCondition(object cardCondition) => new CardCondition
        {
            Suit = ExtendPokerCard.GetCardSuit(cardCondition).Pipe(i => i?.ToCardSuit()),
            Num = ExtendPokerCard.GetCardNum(cardCondition).Pipe(i => i?.ToUCardNo())
        };
    }
}
