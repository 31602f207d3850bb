/*
 * Bundles the state used for card suggestions: the possible moves, the hand, picked and unpicked
 * cards, earlier steps and the filtering rules. IntersectionOfMoves adds this context's hand,
 * filter and avoidance predicate to the picked cards and exclusions the caller passes in. Copies
 * of the struct share its collections.
 */
using System.Collections.Generic;
using ChinesePokerAI;
using PokerGames.BT.Script;

namespace Common
{
    public struct CardAdvisorContext
    {
        public PossibleMoves possibleMoves;
        public IReadOnlyList<object> handCards;
        public HashSet<object> unPickedCards;
        public List<object> pickedCards;
        public List<(object lead, AdvisorResult proposal)> steps;
        public CardsFilter.FilterFn filterFn;
        public System.Func<Move, bool> avoidMovePred;
        
        public bool GroupSelection;
        public bool GroupFirst;
        public bool SlidingUpdatePicked;

        public IList<object> IntersectionOfMoves(IReadOnlyList<object> picked, IEnumerable<object> excludes)
        {
            return possibleMoves.IntersectionOfMoves(handCards, picked, excludes, filterFn, avoidMovePred);
        }
    }
}
