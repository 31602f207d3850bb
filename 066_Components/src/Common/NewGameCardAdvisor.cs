/*
 * Holds one turn's hand and legal moves and turns each card click into a pick recommendation. The
 * constructor calls WithHandAndPossibleMoves, which parses the moves into PossibleMoves and clears
 * rare cards, so WithRareCardType and WithRareCardCond must follow it, and WithAssistantConfig
 * must run before GetAdvise, which reads the config. GetAdvise keeps picked and unpicked cards and
 * a step log across calls, packs them with a card filter and a rare-card predicate into a
 * CardAdvisorContext, and hands that to the current IPickCardAdvisor. The static helpers read
 * grouping and combination fields from card and move data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Advisors;
using Components.Card;
using Nornerio.Bamboo;
using Nornerio.Bamboo.Debug;
using Nornerio.ClojureTool;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using clojure.lang;
using static PokerGames.BT.Script.ExtendPokerCard;
using static Nornerio.ClojureTool.Clj;

namespace Common
{
    public class NewGameCardAdvisor
    {
        private PossibleMoves _possibleMoves;
        private object _rawPossibleMoves;
        private IReadOnlyList<object> _hands;
        public bool IsLeadingCard { get; set; }

        /// <summary>
        /// Card contexts the user has deselected; they stay here until the click history is
        /// cleared.
        /// </summary>
        private readonly HashSet<object> unPickedCards = new HashSet<object>();
        /// <summary>
        /// Picked card contexts in click order.
        /// </summary>
        private readonly List<object> pickedCards = new List<object>();

        /// <summary>
        /// One entry for each newly selected card, paired with the advice returned for that click.
        /// </summary>
        private readonly List<(object card, ChinesePokerAI.AdvisorResult result)> steps =
            new List<(object card, ChinesePokerAI.AdvisorResult result)>();

        private IPickCardAdvisor _pickCardAdvisor = new DefaultAdvisor();
        private CardsFilter _cardsFilter;

        private ILogger Logger { get; set; }
        private List<object> rareCards;

        private PickCardAssistant assistantConfig;

        public NewGameCardAdvisor(object possibleMoves, object handCards)
        {
            WithHandAndPossibleMoves(handCards, possibleMoves);
        }

        public NewGameCardAdvisor WithHandAndPossibleMoves(object handCards, object possibleMoves)
        {
            _hands = ClojureObjectConverter.CastEnumerable(handCards).ToArray();
            // 上家可出牌
            _rawPossibleMoves = possibleMoves;
            // 所有牌型
            _possibleMoves = PossibleMoves.Build(possibleMoves);

            // Passing is allowed when some move is empty, and selecting when some move has cards.
            CanPass = _possibleMoves.HasEmpty();
            CanSelect = _possibleMoves.HasNotEmpty();
            _cardsFilter = new CardsFilter();
            rareCards = new List<object>();
            // Every new hand starts as following; callers set IsLeadingCard afterwards.
            IsLeadingCard = false;
            return this;
        }

        public NewGameCardAdvisor WithRareCardType(Keyword cardType)
        {
            // Adds the hand cards that can take part in a move of the given combination type;
            // repeated calls accumulate, and a new hand clears them.
            rareCards.AddRange(FilterCardsByCombiType(_rawPossibleMoves, cardType, _hands));
            return this;
        }

        public NewGameCardAdvisor WithRareCardCond(CardCondition cardCondition)
        {
            rareCards.AddRange(_hands.Where(cardCondition.Match));
            return this;
        }

        public NewGameCardAdvisor WithAssistantConfig(PickCardAssistant config)
        {
            // A null config falls back to these defaults, which switch every feature on except
            // group-first when following.
            assistantConfig = config ?? new PickCardAssistant
            {
                IsEnable = true,
                IsGroupSelection = true,
                IsGroupFirstWhenLeading = true,
                IsGroupFirstWhenFollowing = false,
                IsAvoidRareCards = true,
                IsSlidingUpdatePicked = true,
            };
            // 更新启用状态
            _pickCardAdvisor = !assistantConfig.IsEnable
                ? (IPickCardAdvisor)new NoAdvisor()
                : new DefaultAdvisor();
            Logger?.Log($"更新选牌策略配置：远程：{config != null},enable: {assistantConfig.IsEnable}, group-select: {assistantConfig.IsGroupSelection}, group-first: {assistantConfig.IsGroupFirstWhenLeading}/{assistantConfig.IsGroupFirstWhenFollowing}, avoid-rare: {assistantConfig.IsAvoidRareCards}, sliding: {assistantConfig.IsSlidingUpdatePicked}");
            return this;
        }

        /// <summary>
        /// Also pushes the logger into the current advisor and move set; WithAssistantConfig and
        /// WithHandAndPossibleMoves replace those objects, so this must be called after them for
        /// the new ones to log.
        /// </summary>
        public NewGameCardAdvisor WithLogger(ILogger logger)
        {
            Logger = logger;
            _pickCardAdvisor.Logger = logger;
            _possibleMoves.Logger = logger;
            return this;
        }

        public bool CanSelect { get; private set; }

        public bool CanPass { get; private set; }

        public bool IsValidToOut(object[] cards)
        {
            return _possibleMoves.MatchAny(cards);
        }

        public IEnumerable<object> GetSelectedMoves(object[] cards)
        {
            return _possibleMoves.Matches(cards).Select(m => m.RawMove);
        }

        public ChinesePokerAI.AdvisorResult GetAdvise(object[] selects, object clickedCard)
        {
            if (selects == null) selects = Array.Empty<object>();
            object clicked = null;
            // No selection and no click clear all click history, so the next pick starts fresh.
            if (selects.Length == 0 && clickedCard == null)
            {
                unPickedCards.Clear();
                pickedCards.Clear();
                steps.Clear();
                Logger?.Log("清理上下文");
            }
            else if (clickedCard is ICardObject clickedPokerCard)
            {
                // clicked is set only for a new selection; a deselection updates the two
                // collections but adds no step.
                if (clickedPokerCard.isSelected)
                {
                    // 新选中，移除未选中，添加已选中
                    unPickedCards.Remove(clickedPokerCard.CardContext);
                    clicked = clickedPokerCard.CardContext;
                    pickedCards.Add(clicked);
                }
                else
                {
                    // 新取消选中，添加未选中，移除已选中
                    unPickedCards.Add(clickedPokerCard.CardContext);
                    pickedCards.Remove(clickedPokerCard.CardContext);
                }
            }

            Logger?.Log("开始推荐策略。" +
                        $"clicked: {PrnStr(clicked)}, " +
                        $"select: {PokerCardUtils.FormatCards(selects)}, " +
                        $"picked: {PokerCardUtils.FormatCards(pickedCards)}, " +
                        $"unpicked: {PokerCardUtils.FormatCards(unPickedCards)}");

            // The filter ranks candidates by their place in the clicked card's area and pushes
            // rare cards last; without a clicked card object the area is null and only the
            // rare-card rule applies. Moves that use a rare card are flagged only when the config
            // asks for it, and group-first also needs group selection switched on.
            var ctx = new CardAdvisorContext()
            {
                handCards = _hands,
                possibleMoves = _possibleMoves,
                unPickedCards = unPickedCards,
                pickedCards = pickedCards,
                steps = steps,
                filterFn = _cardsFilter.BuildFilter(PokerCardUtils.GetCardsInSameArea(clickedCard), rareCards),
                avoidMovePred = m => assistantConfig.IsAvoidRareCards && rareCards.Any(m.Has),
                GroupSelection = assistantConfig.IsGroupSelection,
                GroupFirst = assistantConfig.IsGroupSelection &&
                             (IsLeadingCard ? assistantConfig.IsGroupFirstWhenLeading : assistantConfig.IsGroupFirstWhenFollowing),
                SlidingUpdatePicked = assistantConfig.IsSlidingUpdatePicked
            };

            var result = _pickCardAdvisor.GetAdvise(clickedCard, selects, ctx);

            if (clicked != null)
            {
                steps.Add((clicked, result));
            }

            return result;
        }

        public bool HasSubMatch(object[] cards)
        {
            // Passes the whole hand to PossibleMoves.PartialMatchAny as the pool the selection can
            // draw from.
            return _possibleMoves.PartialMatchAny(_hands, cards);
        }

        public ChinesePokerAI.TCardNo[] GetCannotOutCards()
        {
            return _possibleMoves.ImpossibleCards(_hands).Select(c => c.ToCardNo()).ToArray();
        }

        public List<object> GetCanOutCards()
        {
            return _possibleMoves.PossibleCards(_hands);
        }

        /// <summary>
        /// 获取按牌型过滤的剩余牌的构型
        /// </summary>
        public static List<object> FilterCardsByCombiType(object possibleMoves, Keyword combiType, IEnumerable<object> cards)
        {
            // Keeps only the raw moves of the given combination type before building, so only
            // those moves decide which cards are returned.
            var ms = PossibleMoves.Build(ClojureObjectConverter.CastEnumerable(possibleMoves)
                .Where(m => IsCombiType(m, combiType)));
            return ms.PossibleCards(cards);
        }

        public static bool IsInUserGroup(object cardContext)
        {
            // false is the fallback when the flag cannot be read.
            return ClojureObjectConverter.CastBool(cardContext.Get("in-user-group?"), false);
        }

        public static bool IsValidGroupComb(object cardContext)
        {
            var combi = ClojureObjectConverter.CastString(cardContext.Get("group-combi"));
            // A group whose combination is unplayable or a single card does not count as a valid
            // combination.
            return combi != "unplayable" && combi != "single";
        }

        private static bool IsCombiType(object move, Keyword combiType)
        {
            // The combination type sits under a combi-type key nested inside the move's own
            // combi-type value.
            return combiType.Equals(move.Get(Clj.Keyword("combi-type")).Get(Clj.Keyword("combi-type")));
        }
    }
}
