/*
 * Passes one card collection to a list of card assistants in order. The assistant sequence and
 * each incoming card sequence are turned into arrays unless they are already lists. As a result a
 * lazy query runs only once, and every assistant works on the same card objects.
 */
using System.Collections.Generic;

namespace PokerGames.Common.GameAssistant
{
    public class CombineCardAssistant : ICardAssistant
    {
        private readonly IEnumerable<ICardAssistant> _assistants;
        public CombineCardAssistant(
            IEnumerable<ICardAssistant> assistants)
        {
            _assistants = assistants as IList<ICardAssistant> ?? System.Linq.Enumerable.ToArray(assistants);
        }

        public void Handle(IEnumerable<Components.Card.ICardObject> cardObjects)
        {
            var cardArray = cardObjects as IList<Components.Card.ICardObject> ?? System.Linq.Enumerable.ToArray(cardObjects);
            foreach (var assistant in _assistants)
            {
                assistant.Handle(cardArray);
            }
        }
    }
}
