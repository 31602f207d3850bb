using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 卡牌季节化效果：效果播放器
    /// 该接口实现光效播放
    /// </summary>
    public interface ICardEffectPlayer
    {
        /// <summary>
        /// 播放季节化效果
        /// </summary>
        /// <param name="cards"> 卡牌列表 </param>
        /// <param name="newCards"> 新增加/离开的卡牌列表 </param>
        /// <param name="layout"> 布局方式 </param>
        /// <returns>占用时间 </returns>
        float Play(CardListObject cards, CardListObject newCards, ICardsLayout layout);
    }
}
