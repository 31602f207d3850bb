/*
 * Pairs a card array with its combination type and main rank. The default constructor is empty and
 * unknown, one constructor classifies the cards alone, and one classifies them as a follow to the
 * last play.
 */
using ChinesePokerAI;

namespace ChinesePokerAI.SDH
{
    public class TCardsInfo
    {
        public TCardNo[] cards;
        public TCardCombination type;
        public TSDHUCardNo mainUCard;

        public TCardsInfo()
        {
            cards = new TCardNo[0];
            type = TCardCombination.cbUnknown;
            mainUCard = TSDHUCardNo.ucError;
        }

        public TCardsInfo(TCardNo[] _cards)
        {
            cards = _cards;
            AiCommon.getCardsInfo(cards,out type, out mainUCard);
        }

        public TCardsInfo(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardNo[] _cards)
        {
            cards = _cards;
            if (!AiCommon.isCanFollow(lastPlayCardsType,lastPlayCardsMainUCard,lastPlayCardsCount,_cards,
                out type, out mainUCard))
            {
                // A failed follow check marks the cards as unknown, while mainUCard keeps whatever
                // the check wrote.
                type = TCardCombination.cbUnknown;
            }
        }
    }
}
