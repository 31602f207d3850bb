using Nornerio.Bamboo.Debug;

namespace Components.Card
{
    public enum CardAreaType
    {
        /// <summary>
        /// Null is 0 and so the default; keep the explicit values stable.
        /// </summary>
        Null = 0, // 无效
        Init = 1, // 牌堆
        Hand = 2, // 手牌
        Base = 3, // 底牌
        Out = 4, // 已出牌
        Point = 5, // 得分区
        Discard = 6, // 弃牌
        Win = 7, // 吃牌，碰牌, 拾取牌
        Temp = 8, // 临时区域
        HandShow = 9, // 手牌吃牌，碰牌区域
        Fan = 10, // 反区域
        FanXing = 11, // 反行区域
    }
}
