using Nornerio.Bamboo.Debug;

namespace Components.Card
{
    public enum CardAction
    {
        /// <summary>
        /// Values are explicit. Null is -1, not 0 (0 is Deal), so set fields explicitly.
        /// </summary>
        Null = -1, // 无效
        Deal = 0, // 发牌
        GetBase = 1, // 拿底牌
        PutBase = 2, // 扣底
        Out = 3, // 出牌
        GetPoint = 4, // 扣分牌
        DisCard = 5, // 弃牌
        Chi = 6, // 六溪特有动作
        Bi = 7, // 六溪特有动作
        Peng = 8,
        Wei = 9,
        ChouWei = 10,
        Ti = 11,
        Pao = 12,
        BaKuai = 13,
        Win = 14,
        Show = 15,
        Fan = 16,
        FanXing = 17,
        DealFast = 18, //快速发牌
        ShuaiPai = 19, // 摔牌
        OutRemind = 20, // 出牌提醒
    }
}
