namespace Components.Prop
{
    /// <summary>
    /// 道具陈列馆的陈列种类
    /// </summary>
    public enum SeedShowcaseType
    {
        PropStore,
        SeedSelector,
        Booth, // 道具摆摊
    }
}
