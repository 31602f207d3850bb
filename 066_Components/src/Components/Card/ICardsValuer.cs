/*
 * Takes current and added card lists to Caculate, compares two cards as an int, and toggles
 * AutoGroup.
 */
using UnityEngine;

namespace Components.Card
{
    public interface ICardsValuer
    {
        bool AutoGroup { get; set; }

        void Caculate(CardListObject current, CardListObject add);

        int CompareValue(ICardObject value1, ICardObject value2);
    }
}
