/*
 * Asset holding one sprite entry per card number plus the size of a single small card.
 */
using System.Linq;
using ChinesePokerAI;
using Cheers;
using UnityEngine;

namespace PokerGames.UI
{
    [CreateAssetMenu(fileName = "扑克小牌配置", menuName = "扑克小牌配置")]
    public class SmallCardConfig : ScriptableObject
    {
        [Header("单张牌的宽高")] [SerializeField] private Vector2 cardSize;

        [SerializeField] private SpriteConfig[] cards;

        public SpriteConfig GetSpriteConfig(TCardNo cardNo)
        {
            // Card number n sits at index n-1, so numbering starts at 1 and number 0 has no slot.
            return cards[(int) cardNo - 1];
        }

        public Vector2 GetSpriteSize()
        {
            return cardSize;
        }

        [ClickMe("排序")]
        void Arrange()
        {
            // Arrange puts each entry at cardNo-1 in 54 slots, e.g. number 3 goes to index 2.
            // Entries numbered 0 are dropped, a repeated number keeps its last entry, and empty
            // slots stay default.
            var tempCards = new SpriteConfig[54];
            cards.Where(c => (int) c.cardNo != 0).ForEach(c =>
            {
                tempCards[(int) c.cardNo - 1] = c;
            });
            cards = tempCards;
        }
        
        [System.Serializable]
        public struct SpriteConfig
        {
            public TCardNo cardNo;
            public Sprite sprite;
            public bool rotation;
        }
    }
}
