/*
 * Base card-finder component whose default FindInCardList finds nothing: it sets findResult to
 * null and returns false.
 */
using UnityEngine;

namespace Components.Card.CardFiner
{
    public abstract class CardFinder : MonoBehaviour, ICardFinder
    {
        public virtual bool FindInCardList(CardListObject cards, CardAction cardAction, ChinesePokerAI.TCardNo[] cardNo, out ICardObject[] findResult)
        {
            findResult = null;
            return false;
        }
    }
}
