namespace ScripCardType
{
    // 胡牌类型: how the winning card was taken
    public enum THuType
    {
        htNormal,
        htTianHu,
        htTi,
        htPao,
        htWei,
        htButt,
        htWeiPao,
        htButtPao,
        htSingle,
        htEatHead,
        htEatMiddle,
        htEatTrail,
        htEatSingle,
        htEatButt,
        htEat2710
    };
}
