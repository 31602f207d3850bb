/*
 * Change sets each non-null card in newCards to the highlight color, and Reset returns each one to
 * the default color.
 */
using Components;
using Components.Card;
using UnityEngine;

namespace SDH.View {
    public class CardMaterialSwitcher : MonoBehaviour {
        public void Change(CardListObject cards, CardListObject newCards, ICardsLayout layout) {
            newCards.ForEach(c => {
                if(c == null) return;
                c.ColorMode = CardColor.Highlight;
            });
        }

        public void Reset(CardListObject cards, CardListObject newCards, ICardsLayout layout) {
            newCards.ForEach(c => {
                if(c == null) return;
                c.ColorMode = CardColor.Default;
            });
        }
    }
}
