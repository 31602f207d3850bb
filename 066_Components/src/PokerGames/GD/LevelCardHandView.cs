/*
 * Shows level-card effects on cards, using a separate effect key for cards the valuer treats as
 * replaceable. UpdateView first gives the rule model to the valuer so that later checks use the
 * current rules. It then re-sorts the own hand and marks the hand's cards. UpdateLevelCardFx is
 * also public, so other views can mark other card lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components;
using Components.Card;
using Nornerio.Bamboo.Utils;
using UnityEngine;
using Cheers;

namespace PokerGames.GD
{
    [Serializable]
    public class LevelCardModel
    {
        public ChinesePokerAI.TUCardNo Point;
    }

    //自己的手牌上显示级牌的特效
    public class LevelCardHandView : ModelingView<GuandanRuleContextModel>
    {
        [SerializeField] string levelCardFxKey = "gd-level-card";
        [SerializeField] string godCardFxKey = "gd-god-card";
        [SerializeField] GuandanCardsValuer _cardsValuer;
        [SerializeField] CardArea _selfHand;

        public override Task UpdateView(GuandanRuleContextModel model)
        {
            // The valuer must hold the new model before the hand is re-sorted or checked.
            _cardsValuer.UpdateModel(model);
            if (!_selfHand.Cards.IsNullOrEmpty())
            {
                _selfHand.ReSort(false);
                UpdateLevelCardFx(_selfHand.Cards);
            }

            return Task.CompletedTask;
        }

        public void UpdateLevelCardFx(IList<ICardObject> cards)
        {
            // Only shows effects: a card that stops being a level card keeps its earlier effect
            // until ResetFx hides it.
            cards.Where(IsLevelCard).ForEach(ShowLevelCardFx);
        }

        private void ShowLevelCardFx(ICardObject card)
        {
            var fx = card.GetFx();
            if (fx != null)
            {
                // A replaceable card gets the god-card key instead of the level-card key, never
                // both.
                fx.ShowFx(IsGoldCard(card) ? godCardFxKey : levelCardFxKey);
            }
        }

        bool IsGoldCard(ICardObject card)
        {
            return _cardsValuer.IsReplaceableCard(card);
        }

        bool IsLevelCard(ICardObject card)
        {
            return _cardsValuer.IsLevelCard(card);
        }

        [ClickMe]
        void ResetFx()
        {
            // Hides both keys on every card in the own hand that has an effect holder.
            _selfHand.Cards
                .Select(c => c.GetFx())
                .Where(f => f != null)
                .ForEach(f =>
                {
                    f.HideFx(godCardFxKey);
                    f.HideFx(levelCardFxKey);
                });
        }
    }
}
