/*
 * Card animation over the full list, the new cards and a layout; GetBlockTime and Run take the
 * same inputs and each return a float time.
 */
using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 卡牌动画: 负责卡牌的动画播放
    /// 约束：
    ///     1. 一定是基于当前卡牌列表对象的
    ///     2. Run和updateTransform必须需要同块执行
    /// </summary>
    public interface ICardsAnimation
    {
        float GetBlockTime(CardListObject cards, CardListObject newCards, ICardsLayout layout);

        float Run(CardListObject allCards, CardListObject newCards, ICardsLayout layout);
    }
}
