/*
 * Flashes the colour mode of selected cards in one configured area. UpdateModel finds the area by
 * type and index, collects the cards matching the requested card numbers and starts a flashing
 * coroutine on each. It reports the model's animation time as the time taken.
 */
using System.Linq;
using ChinesePokerAI;
using UnityEngine;

namespace Components.Card.Updater
{
    public class CardColorChanger : Components.ModelingViewInTime<CardColorChangerModel>
    {
        [SerializeField]
        private CardArea[] cardAreas;

        protected override void UpdateModel(CardColorChangerModel model, ref float timeTaken)
        {
            var cardArea = findArea(model.type, model.index);
            if(cardArea == null)
            {
                return;
            }

            var cards = findCards(cardArea, model.targets);
            foreach (var card in cards)
            {
                // Each coroutine runs on the card's own behaviour, so this method returns at once.
                card.monoBehaviour.StartCoroutine(doColorChange(card, model.color, model.flashTimes, model.flashDuration));
            }
            timeTaken = model.animTimeTaken;
        }
        
        System.Collections.IEnumerator doColorChange(ICardObject card, CardColor color, int flashTimes, float flashDuration)
        {
            var dur = new WaitForSeconds(flashDuration);
            // For example, flashTimes 3 shows the colour, then the previous mode, then the colour,
            // and ends on the new colour. An even count ends on the previous mode, and 0 changes
            // nothing.
            var previousColor = card.ColorMode;
            for (int i = 0; i < flashTimes; i++)
            {
                // Sets the colour on even steps only and restores the previous mode on odd steps.
                card.ColorMode = i % 2 == 0 ? color : previousColor;
                yield return dur;
            }
        }

        private CardArea findArea(CardAreaType type, int index)
        {
           foreach (var item in cardAreas)
           {
               if (item.areaType == type && item.areaIndex == index)
               {
                   return item;
               }
           }
           return null;
        }

        System.Collections.Generic.IEnumerable<ICardObject> findCards(CardArea area, TCardNo[] cards)
        {
            var tmpCards = new System.Collections.Generic.List<ICardObject>();
            foreach (var card in cards)
            {
                // Cards matching each number are appended, so a number listed twice adds its cards
                // twice.
                tmpCards.AddRange(area.FindCards(card, false).AsEnumerable());
            }
            return tmpCards;
        }
    }

}
