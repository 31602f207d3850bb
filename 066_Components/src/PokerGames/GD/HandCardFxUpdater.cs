/*
 * Reacts to card area events by waiting out the incoming or resort animation time, then refreshing
 * the hand's level-card effects and, when assigned, the card groups view. The handlers are async
 * void, so overlapping events each finish on their own timers.
 */
using System;
using Cheers;
using Components.Attributes;
using Components.Card;
using UnityEngine;
using UnityEngine.Serialization;
using ViewComponents.Async;
using Vector3 = UnityEngine.Vector3;
using Components.Utils;

namespace PokerGames.GD
{
    public class HandCardFxUpdater : CardAreaListener
    {
        [SerializeField] private LevelCardHandView _levelCardHandView;
        
        /// <summary>
        /// Optional. It can be assigned at runtime through SetCardGroupsView.
        /// </summary>
        [SerializeField, AllowNone] private CardGroupsView _cardGroupsView;

        public void SetCardGroupsView(CardGroupsView cardGroupsView)
        {
            _cardGroupsView = cardGroupsView;
        }

        public override async void OnCardsIn(CardListObject currentCards, CardListObject inCards, float inTime)
        {
            if (inTime > 0)
            {
                // Waits until the incoming cards have finished their animation before the effects
                // read the hand.
                await new WaitForSeconds(inTime);
            }

            _levelCardHandView.UpdateLevelCardFx(currentCards);
            // Unity's implicit bool check is false for both an unassigned and a destroyed view.
            if (_cardGroupsView)
            {
                _cardGroupsView.UpdateView();
            }
        }

        /// <summary>
        /// A resort refreshes only the groups view, not the level-card effects.
        /// </summary>
        public override async void OnCardsResort(CardListObject currentCards, float animTime)
        {
            if (animTime > 0)
            {
                await new WaitForSeconds(animTime);
            }
            
            if (_cardGroupsView)
            {
                _cardGroupsView.UpdateView();
            }
        }

    }
}
