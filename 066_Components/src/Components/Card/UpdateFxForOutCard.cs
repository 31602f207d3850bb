/*
 * When cards leave an area, clears their selection and hides each effect named in resetFxNames on
 * any card that has an effect holder.
 */
using System;
using ChinesePokerAI;
using Components.Attributes;
using UnityEngine;
using Action = System.Action;

namespace Components.Card
{
    public class UpdateFxForOutCard : CardAreaListener
    {
        [SerializeField] private string[] resetFxNames;

        public override void OnCardsOut(CardListObject currentCards, CardListObject outCards)
        {
            outCards.ForEach(c =>
            {
                c.isSelected = false;
                var fx = c.GetFx();
                if (fx != null) resetFxNames.ForEach(fx.HideFx);
            });
        }
    }
}
