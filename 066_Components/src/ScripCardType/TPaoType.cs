namespace ScripCardType
{
    // 跑牌来源: a butt on the table, three in hand, or a wei on the table
    public enum TPaoType
    {
        ptButt,
        ptHandCard,
        ptWei
    };
}
