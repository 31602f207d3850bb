/*
 * Makes every given card interactable again with the default color, undoing the greying an
 * invalid-card pass applies. Selection state is left as it is.
 */
using PokerGames.Common.GameAssistant;

namespace PokerGames.Common.GameAssistant
{
    public class ResetCardAssistant : ICardAssistant
    {
        public void Handle(System.Collections.Generic.IEnumerable<Components.Card.ICardObject> cardObjects)
        {
            cardObjects.ForEach(ResetCardStatus);
        }

        private void ResetCardStatus(Components.Card.ICardObject cardObject)
        {
            cardObject.IsInteractable = true;
            cardObject.ColorMode = Components.Card.CardColor.Default;
        }
    }
}
