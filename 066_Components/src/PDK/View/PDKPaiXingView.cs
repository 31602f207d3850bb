/*
 * Shows one seat's cards on the end screen. UpdateView clears any earlier cards, spawns one card
 * object per TCardNo under spawnPoint (or under this transform when spawnPoint is unset), and
 * hands the list to cardArea. The float it returns comes from cardArea.InCard; PDKPaiXings3DView
 * waits that many seconds.
 */
using System.Collections.Generic;
using ChinesePokerAI;
using Cheers;
using Components.Attributes;
using Components.Card;
using UnityEngine;

namespace PDK.View
{
    public class PDKPaiXingView : MonoBehaviour
    {
        public CardObject cardPref;
        public CardArea cardArea;
        [AllowNone]
        public Transform spawnPoint;
        private CardListObject currentShowCards;

        public float UpdateView(List<TCardNo> cards)
        {
            if (currentShowCards != null)
            {
                Clear();
            }

            currentShowCards = new CardListObject();
            // The list is marked as a deal with cardsInfo 0 for the card area.
            currentShowCards.cardsAction = CardAction.Deal;
            currentShowCards.cardsInfo = 0;
            foreach (var no in cards)
            {
                ICardObject card = SpawnCard(no);
                currentShowCards.Add(card);
            }

            return cardArea.InCard(currentShowCards, false);
        }

        private ICardObject SpawnCard(TCardNo cardNo)
        {
            Transform spawnPos = spawnPoint != null ? spawnPoint : transform;
            CardObject card = Instantiate(cardPref, spawnPos);
            ((ICardObject) card).Value = (int) cardNo;
            return card;
        }

        [ClickMe("清空")]
        public void Clear()
        {
            // Resets the area and drops the list, so the next UpdateView starts fresh.
            cardArea.Reset();
            currentShowCards = null;
        }
    }
}
