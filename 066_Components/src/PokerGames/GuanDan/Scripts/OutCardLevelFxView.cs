/*
 * Marks level cards among the cards that just entered an area by passing only the incoming cards
 * to the hand view's level-effect method.
 */
using Components.Card;
using PokerGames.GD;
using UnityEngine;

namespace PokerGames.GuanDan.Scripts
{
    public class OutCardLevelFxView: CardAreaListener
    {
        [SerializeField] private LevelCardHandView _levelView;
        
        public override void OnCardsIn(CardListObject currentCards, CardListObject inCards, float inTime)
        {
            _levelView.UpdateLevelCardFx(inCards);
        }
    }
}
