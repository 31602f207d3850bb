/*
 * Sets the card area's layout to the one configured for the current game type.
 */
using Components.Card;
using UnityEngine;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    public class CardsLayoutSwitcher : Switcher<CardsLayout>
    {
        [SerializeField] private CardArea cardArea;

        protected override void Apply(CardsLayout cardsLayout)
        {
            cardArea.safeLayout = cardsLayout;
        }
    }
}
