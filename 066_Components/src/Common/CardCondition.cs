/*
 * Matches a card against an optional rank and an optional suit. A field left unset matches any
 * card, so an empty condition accepts every card. SameCondition compares both fields, and two
 * nulls count as equal.
 */
using ChinesePokerAI;
using PokerGames.BT.Script;

namespace Common
{
    public class CardCondition
    {
        public TUCardNo? Num;

        public CardSuit? Suit;

        public bool Match(object card)
        {
            if (Num.HasValue && Num.Value != ExtendPokerCard.ToUCardNo(ExtendPokerCard.GetCardNum(card)))
            {
                return false;
            }
            
            if (Suit.HasValue && Suit.Value != ExtendPokerCard.ToCardSuit(ExtendPokerCard.GetCardSuit(card)))
            {
                return false;
            }

            return true;
        }

        public bool SameCondition(CardCondition other)
        {
            return Num == other.Num && Suit == other.Suit;
        }
    }
}
