/*
 * Static helpers for the card AI that build and shuffle a deck of card numbers and pass card
 * naming, combination detection and follow checks on to AiCommon. A caller fills an array with
 * getAllCards, shuffles that same array with a Random, and then asks AiCommon about played
 * combinations through these wrappers.
 */
using System;
using SDH;

namespace ChinesePokerAI.SDH
{
    internal class AiUnits {
        public static TCardNo[] getAllCards() {
            TCardNo[] cards = new TCardNo[54];
            getAllCards(cards);
            return cards;
        }

        /// <summary>
        /// Numbers cards from 1 up to the array's own length, so a 54-slot array holds 1..54 in
        /// order and index 0 gets card 1.
        /// </summary>
        public static void getAllCards(TCardNo[] cards_54) {
            int count = cards_54.Length;
            for (int i = 0; i < count; i++) {
                cards_54[i] = (TCardNo)(i + 1);
            }
        }

        /// <summary>
        /// Runs AiCommon.shuffleOnce twice on the same array, in place, with the same random
        /// source.
        /// </summary>
        public static void shuffleCards(TCardNo[] cards, System.Random rnd) {
            for (int k = 0; k < 2; k++) {
                AiCommon.shuffleOnce(cards, rnd);
            }
        }

        public static char ucardNoToChar(TSDHUCardNo ucardNo) {
            return AiCommon.ucardNoToChar[(int)ucardNo];
        }

        /// <summary>
        /// Converts in two lookups: card number to its unit card, then unit card to its display
        /// character.
        /// </summary>
        public static char cardNoToChar(TCardNo cardNo) {
            return AiCommon.ucardNoToChar[(int)AiCommon.cardNoToUCardNo[(int)cardNo]];
        }
        public static String ucardNosToString(TSDHUCardNo[] ucardNos) {
            return AiCommon.toString(ucardNos);
        }

        public static String cardNosToString(TCardNo[] cardNos) {
            return AiCommon.toString(cardNos);
        }

        public static void getCardsType(TCardNo[] cards,
            out TCardCombination type, out TSDHUCardNo mainUCard) {
            AiCommon.getCardsInfo(cards, out type, out mainUCard);
        }

        public static bool getCardsCanFollow(TCardCombination lastPlayCardsType,
              TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount,
            TCardNo[] followCards,
            out TCardCombination type, out TSDHUCardNo mainUCard) {
            return AiCommon.isCanFollow(
                lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, followCards,
                out type, out mainUCard);
        }
    }
}
