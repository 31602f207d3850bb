/*
 * One card in the scene. It extends ICard and IRenderCard, redeclaring Value, CardContext and
 * ColorMode with setters through new, and adds its area, selection, cover, layer, size and Unity
 * component access.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using Common.GameModel.View;

namespace Components.Card
{
    /// <summary>
    /// 卡牌对象接口: 该接口表现"一张卡牌"
    /// 功能需求：
    ///     1. 更换牌面值                     
    /// </summary>
    public interface ICardObject : ICard, IRenderCard
    {
        CardArea cardArea { get; set; }

        new int Value { get; set; }
        
        new object CardContext { get; set; }

        CardValue ValueInCards { get; set; }
        
        Transform transform { get; }

        Vector3 size { get; }

        new CardColor ColorMode { get; set; }

        /// <summary>
        /// Marked MaybeNull, so a card may have no effect and callers check the result before use.
        /// </summary>
        [return: MaybeNull]
        CardFx GetFx();

        bool isSelected { get; set; }

        bool isCovered { get; set; }
        
        void SetLayer(int layer);

        MonoBehaviour monoBehaviour { get; }

        bool IsInteractable { get; set; }
    }
}
