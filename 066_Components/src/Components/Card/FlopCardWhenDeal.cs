/*
 * Marks every card whose Value is not 0 as selected before an entry animation runs, including the
 * entering cards CardArea has already added.
 */
namespace Components.Card
{
    public class FlopCardWhenDeal : CardAreaListener
    {
        public override void OnCardsPreIn(CardListObject currentCards, CardListObject inCards)
        {
            base.OnCardsPreIn(currentCards, inCards);
            
            foreach (var card in currentCards)
            {
                if (card.Value != 0)
                {
                    card.isSelected = true;
                }
            }
        }
    }
}
