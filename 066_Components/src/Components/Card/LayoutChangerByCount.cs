/*
 * Switches an area between a compact and a default layout depending on how many cards it holds or
 * a forcing flag, checking before cards enter and after cards leave.
 */
using Components.Card.Layout;
using UnityEngine;

namespace Components.Card
{
    public class LayoutChangerByCount : CardAreaListener
    {
        public CardsLayout defaultLayout;
        public CardsLayout minLayout;
        public CardArea area;
        
        private bool forceMinLayout;

        public override void OnCardsPreIn(CardListObject currentCards, CardListObject inCards)
        {
            UpdateLayout();
        }

        public override void OnCardsOut(CardListObject currentCards, CardListObject outCards)
        {
            if (UpdateLayout())
            {
                area.ReSort();
            }
        }

        /// <summary>
        /// Returns the resort time when a switch happens now, otherwise 0.
        /// </summary>
        public float ForceMinLayout(bool force, bool switchNow = false)
        {
            forceMinLayout = force;

            if (switchNow && UpdateLayout())
            {
                return area.ReSort();
            }

            return 0;
        }

        private bool UpdateLayout()
        {
            var lastLayout = area.safeLayout as CardsLayout;
            // Five or fewer cards, or forcing, pick minLayout. Example: an OutCard taking the pile
            // from 6 to 5 cards switches to minLayout and resorts.
            var layout = forceMinLayout || area.Cards.Count <= 5 ? minLayout : defaultLayout;
            if (lastLayout != layout)
            {
                area.safeLayout = layout;
                return true;
            }

            return false;
        }
    }
}
