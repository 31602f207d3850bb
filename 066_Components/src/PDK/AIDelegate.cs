/*
 * Builds the card-selection helpers used when it is this player's turn, all driven by a list of
 * valid combinations. GetValidator returns a predicate that checks a selection. GetAdvisor returns
 * a closure that suggests which cards to raise or lower. GetInValidCardNos lists the hand cards
 * that fit no valid combination, using IsSuit to test each card against each combination. The
 * helpers capture their arguments and hold no shared state; the card matching itself is done by
 * TCardsMatch and CardsAI.
 */
using Nornerio.Bamboo.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

using ChinesePokerAI;

namespace PDK
{
    public class AIDelegate
    {
        public static Func<TCardNo[], bool> GetValidator(bool mustOutSpade3, List<List<TPDKUCardNo>> valid)
        {
            // The && short-circuits: when mustOutSpade3 is true, a selection without crSpade_3 is
            // rejected before TCardsMatch is called.
            return cards => (mustOutSpade3 ? cards.Contains(TCardNo.crSpade_3) : true) && TCardsMatch.getIsCardsCanHit(cards, valid);
        }

        public static Advisor GetAdvisor(TCardNo[] hand, List<List<TPDKUCardNo>> valid, TCardNo[] mustHitCards)
        {
            return (upCards, movedCard) =>
            {
                TCardNo[] selecetCards = null;
                TCardNo[] otherCards = null;
                // crBack as the moved card takes the auto-suggest path; any other card asks
                // getAutoChoseCards to complete a selection around the current up cards.
                if (movedCard == TCardNo.crBack)
                {
                    // A non-empty selection that already passes getIsCardsCanHit is left alone, so
                    // Empty is returned and no cards move.
                    if (upCards.Length != 0 && TCardsMatch.getIsCardsCanHit(upCards, valid))
                        return AdvisorResult.Empty;

                    TCardNo[] autoCards = null;

                    // Cards the server requires take priority; getAutoRiseCards is consulted only
                    // when none are given.
                    if (mustHitCards != null && mustHitCards.Length > 0)
                        autoCards = mustHitCards;
                    else
                    {
                        var maxCards = TCardsMatch.getAutoRiseCards(valid, hand);
                        if (maxCards != null && maxCards.Length > 0)
                            autoCards = maxCards;
                    }
                    // With no suggestion, both arrays stay null and the result carries nulls.
                    if (autoCards != null && autoCards.Length > 0)
                    {
                        // UnsetExcept is called with the two arrays in opposite orders to get the
                        // cards to select and the other cards.
                        selecetCards = CardsAI.UnsetExcept<TCardNo>(autoCards, upCards);
                        otherCards = CardsAI.UnsetExcept<TCardNo>(upCards, autoCards);
                    }
                }
                else
                {
                    selecetCards = CardsAI.UnsetExcept<TCardNo>(TCardsMatch.getAutoChoseCards(valid, upCards, hand), upCards);
                }
                return new AdvisorResult(selecetCards, otherCards);
            };
        }

        public static TCardNo[] GetInValidCardNos(bool mustOutSpade3, List<List<TPDKUCardNo>> valids, TCardNo[] handCards)
        {
            // The hand is converted once so IsSuit can count equal values, for example how many
            // cards share a rank, without converting again per combination.
            TPDKUCardNo[] handUCards = handCards.Select(GameImport.noToUno).ToArray();
            // A card is kept only when no combination accepts it, so an empty valids list returns
            // the whole hand.
            return handCards.Where(
                h => !valids.Any(
                    v => IsSuit(mustOutSpade3, v, h, handUCards)))
                .ToArray();
        }

        static bool IsSuit(bool mustOutSpade3, List<TPDKUCardNo> ucardNos, TCardNo cardNo, TPDKUCardNo[] hands)
        {
            if (ucardNos == null || ucardNos.Count == 0)
                return false;

            // This check comes after the empty test, so while spade 3 is required, only that card
            // counts as playable in any non-empty combination.
            if (mustOutSpade3)
                return cardNo == TCardNo.crSpade_3;

            if (ucardNos.Contains(TPDKUCardNo.ucSingle))
                return true;

            var ucardNo = GameImport.noToUno(cardNo);
            var ucard = ucardNos[0];
            // A sequence entry reads ucardNos[1] and ucardNos[2] as inclusive bounds, so it needs
            // at least three elements; for example, [ucSeriate, a, b] accepts a card whose value v
            // has a <= v <= b.
            if (ucard == TPDKUCardNo.ucSeriate)
                return ucardNo >= ucardNos[1] && ucardNo <= ucardNos[2];

            // A pair needs at least 2 cards of that value in the hand, a triple at least 3, and a
            // four-of-a-kind at least 4.
            int count = hands.Count(h => h == ucardNo);
            if (ucard == TPDKUCardNo.ucButt)
                return count > 1;
            if (ucard == TPDKUCardNo.ucButt3)
                return count > 2;
            if (ucard == TPDKUCardNo.ucButt4)
                return count > 3;
            return ucardNos.Contains(ucardNo);
        }
    }
}
