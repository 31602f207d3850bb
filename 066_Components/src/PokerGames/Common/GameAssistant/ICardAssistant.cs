using System.Collections.Generic;

namespace PokerGames.Common.GameAssistant
{
    /// <summary>
    /// Marks the cards of a hand (interactable, colour, selection) after one rule.
    /// </summary>
    public interface ICardAssistant
    {
        void Handle(IEnumerable<Components.Card.ICardObject> cardObjects);
    }
}
