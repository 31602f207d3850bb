/*
 * Applies CardCmds to the card areas: a reset clears every area, while moves take cards out of a
 * source area and put them into a destination area. Cards are created from cardPool, and only the
 * Init area is expected to create them. Moves that share destination, index, action and cardsInfo
 * are merged into one InCard call. The longest InCard time becomes timeTaken. The last enabled
 * manager is published through Instance, which CardDragger uses to find areas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Common;
using ChinesePokerAI;
using Cheers;
using UnityEngine.Events;
using ScripCardType;
using Components.Attributes;
using Nornerio.Bamboo.Utils;

namespace Components.Card
{
    public class CardManager : ModelingViewInTime<CardCmds>
    {
        [SerializeField]
        private CardCmdsListenr OnCardCmds;
        [SerializeField]
        CardPool cardPool;
        [
            Header("牌区节点，可用菜单自动挂载")
            ,ArrayLabel(typeof(CardAreaType))
        ]
        [SerializeField]
        CardAreaArray[] areas;

        [SerializeField, AllowNone]
        PokerGames.SDH.Room.View.AngleIndexMapper indexMapper;

        string Game => AppController.GameSign;

        protected override void UpdateModel(CardCmds model, ref float timeTaken)
        {
            // While the object is inactive, commands are dropped entirely, including onStart and
            // OnCardCmds.
            if (!gameObject.activeInHierarchy)
                return;
            if (model.reset)
            {
                Reset();
                return;
            }
            if (model.moves != null)
            {
                var isHistory = model.isHistory;
                var combined = CanCombine(model.moves);
                // With combining, cards from every move are gathered here and handed over in one
                // InCard on the last move. Example: three moves into the same hand with the same
                // action and info produce a single InCard of all their cards.
                var combinedList = combined ? new CardListObject() : null;
                List<ICardObject> newCards = null;
                for (int i = 0; i < model.moves.Length; i++)
                {
                    var move = model.moves[i];
                    var srcArea = GetCardArea(move.src, move.srcIndex);
                    var destArea = GetCardArea(move.dest, move.destIndex);
                    if (srcArea == null || destArea == null)
                    {
                        DebugWrapper.LogErrorFormat("Invalid Area. {0}, {1} in {2} at {3}.", srcArea != null, destArea != null, move, Game);
                        continue;
                    }

                    // The factory records each created card in newCards through the captured ref,
                    // so the check below can see which cards were created for this move.
                    var list = srcArea.OutCard(move.cards, move.cardsContext, move.action, () => cardPool.Create(ref newCards));
                    if (newCards != null && newCards.Count > 0)
                    {
                        // Created cards are kept either way; creation outside the Init area is
                        // only logged.
                        if (srcArea.areaType != CardAreaType.Init)
                        {
                            DebugWrapper.LogErrorFormat("Invalid Create card {0} in {1} at {2}", string.Join(",", newCards.Select(c => c.Value)), move, Game);
                        }
                        newCards.Clear();
                    }

                    if (combined)
                    {
                        combinedList.AddRange(list);
                        if (i < model.moves.Length - 1) continue;
                    }
                    else combinedList = list;
                    // cardsInfo and action come from the current move; when combining, all moves
                    // share them anyway.
                    combinedList.cardsInfo = move.cardsInfo;
                    combinedList.cardsAction = move.action;

                    float t = destArea.InCard(combinedList, isHistory);
                    if (model.onCardsIn != null)
                        model.onCardsIn(combinedList.ToArray(), move.action);
                    // Moves run in the same step, so the command takes as long as its slowest
                    // InCard.
                    if (timeTaken < t)
                        timeTaken = t;
                }
            }

            if (model.onStart != null)
            {
                model.onStart();
            }
            // Reached after the moves and onStart, but never after a reset, which returns early.
            OnCardCmds.Invoke(model);
        }

        bool CanCombine(CardMove[] moves)
        {
            if (moves.Length <= 1) return false;
            for (int i = 1; i < moves.Length; i++)
            {
                if (moves[i].dest != moves[0].dest)
                    return false;
                if (moves[i].destIndex != moves[0].destIndex)
                    return false;
                if (moves[i].action != moves[0].action)
                    return false;
                if (moves[i].cardsInfo != moves[0].cardsInfo)
                    return false;
            }
            return true;
        }


        #region Singleton
        public static CardManager Instance { get; private set; }
        /// <summary>
        /// Instance points to the most recently enabled manager and is cleared when a manager
        /// disables.
        /// </summary>
        void OnEnable()
        {
            Instance = this;
        }

        void OnDisable()
        {
            Instance = null;
        }
        #endregion



        #region Public Methods

        [ClickMe("清空所有牌")]
        public void Reset()
        {
            // Every area returns its cards to the pool first. Any card still live after that
            // belongs to no area, so it is logged and destroyed.
            foreach (var card in areas) if (card != null && card.Array != null)
                    foreach (var area in card.Array)
                    {
                        if (area != null)
                        {
                            area.Reset(cardPool.Destroy);
                        }
                    }
            foreach (var c in cardPool.LiveCards)
            {
                var areaString = c.cardArea == null ? null : $"{c.cardArea.areaType}-{c.cardArea.areaIndex}";
                DebugWrapper.LogErrorFormat("Wild card {0} in {1} at {2}", c.Value, areaString, Game);
                cardPool.Destroy(c);
            }
        }


        public CardArea GetCardArea(CardAreaId cardAreaId)
        {
            return GetCardArea(cardAreaId.type, cardAreaId.idx);
        }

        public CardArea GetCardArea(CardAreaType areaType, int index = 0)
        {
            // When set, the mapper turns the given index into the area index before lookup.
            if (indexMapper != null)
            {
                index = indexMapper[index];
            }
            // An unknown area type gives null, and the lookup then returns null.
            var arr = areas.SafeGetWithDefault((int)areaType, null);
            if (arr == null) return null;
            return arr.Array.SafeGetWithDefault(index, null);
        }

        public void RebuildArea(CardArea area)
        {
            area.Rebuild(cardPool.Create);
        }

        /// <summary>
        /// Nothing happens for the same pool. clearExisting destroys only the old pool's inactive
        /// cards and forgets its list, while cards already on the table are left where they are.
        /// </summary>
        public void SetCardPool(CardPool pool, bool clearExisting)
        {
            if (cardPool == pool) return;

            if (clearExisting)
                cardPool.Clear();
            cardPool = pool;
        }
        #endregion
    }

    [Serializable]
    public class CardCmdsListenr : UnityEvent<CardCmds>
    {

    }
}
