/*
 * Greys out and disables the cards listed in InvalidCards. Each listed card becomes
 * non-interactable, is deselected and is drawn in low-light. Every other card is made interactable
 * again with the default color.
 */
using System.Linq;
using ChinesePokerAI;
using PokerGames.Common.GameAssistant;

namespace PokerGames.Common.GameAssistant
{
    // 显示出牌无效的遮罩
    public class InvalidCardAssistant: ICardAssistant
    {
        public TCardNo[] InvalidCards { get; set; }

        public void Handle(System.Collections.Generic.IEnumerable<Components.Card.ICardObject> cardObjects)
        {
            cardObjects.ForEach(c =>
            {
                c.IsInteractable = Valid((TCardNo)c.Value);
                if (!c.IsInteractable)
                {
                    c.isSelected = false;
                }

                c.ColorMode = c.IsInteractable
                    ? Components.Card.CardColor.Default
                    : Components.Card.CardColor.Lowlight;
            });
        }

        private bool Valid(TCardNo cardNo)
        {
            // A null InvalidCards marks every card valid, because the null-conditional yields
            // null, which is not equal to true.
            return InvalidCards?.Contains(cardNo) != true;
        }
    }
}
