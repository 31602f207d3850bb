/*
 * Lays out one seat's cards. It spawns a card object for each card number under spawnPoint, or
 * under this transform when none is set, and sets its Value to the numeric card number. The cards
 * are collected in a CardListObject tagged as a Deal with cardsInfo 0 and passed to
 * cardArea.InCard. UpdateView returns the animation time InCard reports, and any earlier display
 * is cleared first.
 */
using System.Collections.Generic;
using Cheers;
using Components.Card;
using UnityEngine;
using Components.Attributes;

namespace DDZ.View
{
    public class DDZPaiXingView : MonoBehaviour
    {
        public CardObject cardPref;
        public CardArea cardArea;
        [AllowNone]public Transform spawnPoint;
        #region 非配置内容

        CardListObject currentShowCards;
        #endregion
        //return:动画时间
        public float UpdateView(List<ChinesePokerAI.TCardNo> cards)
        {
            // Clearing resets cardArea before the new list goes in, so a second call replaces the
            // cards instead of adding to them.
            if (currentShowCards != null)
            {
                Clear();
            }
            currentShowCards = new CardListObject();
            currentShowCards.cardsAction = CardAction.Deal;
            currentShowCards.cardsInfo = 0;
            foreach (var _cardNo in cards)
            {
                var card = SpawnCard(_cardNo);
                currentShowCards.Add(card);
            }
            return cardArea.InCard(currentShowCards, false);
        }

        ICardObject SpawnCard(ChinesePokerAI.TCardNo cardNo)
        {
            // spawnPoint is optional, and this transform is used when it is missing.
            var spawnP = spawnPoint != null ? spawnPoint : transform;
            var card = Instantiate(cardPref, spawnP, false);
            ((ICardObject)card).Value = (int)cardNo;
            return card;
        }

        [ClickMe("清空")]
        public void Clear()
        {
            cardArea.Reset();
            currentShowCards = null;
        }
    }
}
