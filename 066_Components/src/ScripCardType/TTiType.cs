namespace ScripCardType
{
    // 提牌来源: four in hand, three in hand plus the turned card, or a wei on the table
    public enum TTiType
    {
        ttHand4,
        ttHand3,
        ttWei
    };
}
