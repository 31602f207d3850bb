/*
 * Creates a row of small card sprites under this transform from a list of card numbers and keeps
 * their RectTransforms so that Clear can destroy them. Sprites come from a SmallCardCreator over
 * the serialized atlas, created on first use. UpdateModel only appends, so replacing the shown
 * cards needs Clear first; WinBalanceView does this through Init before it calls UpdateModel.
 */
using System.Collections.Generic;
using Cheers;
using Common;
using Common.Card;
using UnityEngine;
using UnityEngine.UI;

namespace SDH.View
{
    public class BalanceSmallCardPool : MonoBehaviour
    {
        [SerializeField]
        Texture2D _smallPokerAtlas;

        List<RectTransform> m_CardsTransList = new List<RectTransform>();
        SmallCardCreator _smallCardCreator;
        /// <summary>
        /// The creator is built on first access, after the inspector has assigned the atlas, and it
        /// is reused for every later card.
        /// </summary>
        SmallCardCreator smallCardCreator
        {
            get
            {
                if (_smallCardCreator == null)
                {
                    _smallCardCreator = new SmallCardCreator(_smallPokerAtlas);
                }
                return _smallCardCreator;
            }
        }

        public void UpdateModel(List<ChinesePokerAI.TCardNo> cardList)
        {
            // A null or empty list returns early and leaves any cards already shown untouched.
            if (cardList == null || cardList.Count == 0)
            {
                return;
            }
            foreach (var c in cardList)
            {
                Add(c);
            }
        }

        RectTransform MakeSmallCard(ChinesePokerAI.TCardNo cardno)
        {
            var rectTrans = smallCardCreator.CreateSprite(cardno, transform);
            RectTransform rect = rectTrans.transform as RectTransform;
            // Anchors and pivot sit at the left middle, so each card's position is measured from
            // the parent's left edge at half height.
            rect.anchorMin = new Vector2(0, 0.5f);
            rect.anchorMax = new Vector2(0, 0.5f);
            rect.pivot = new Vector2(0, 0.5f);

            // The Outline draws a dark, half-transparent edge offset 2 units right and 2 units
            // down, which follows the sprite's alpha.
            Outline bg = rectTrans.AddComponent<Outline>();
            bg.effectColor = new Color(0.1f, 0.1f, 0.1f, 0.5f);
            bg.effectDistance = new Vector2(2f, -2f);
            bg.useGraphicAlpha = true;
            return rect;
        }

        void Add(ChinesePokerAI.TCardNo card)
        {
            m_CardsTransList.Add(MakeSmallCard(card));
        }

        [ClickMe]
        public void Clear()
        {
            foreach (var card in m_CardsTransList)
            {
                // DestroyImmediate removes each card at once instead of at the end of the frame,
                // so cards added right after Clear never share the parent with old ones.
                DestroyImmediate(card.gameObject);
            }
            m_CardsTransList.Clear();
        }
    }
}
