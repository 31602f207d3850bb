namespace Components.Card
{
    /// <summary>
    /// 排序业务类型
    /// </summary>
    public enum SortType
    {
        None,
        /// <summary>
        /// The Count sorts rank groups by how many cards share a value first, e.g. a triple before
        /// a pair, then by value or suit.
        /// </summary>
        ValueDesc,                  // 数值越大越靠前
        ValueAsc,                   // 数值越小越靠前
        PointDesc,                  // 花色越大越靠前
        PointAsc,                   // 花色越小越靠前
        CountValueDesc,             // 牌的数量越多，该牌数值越大，相同直接根据数值排序
        CountValueAsc,              // 牌的数量越多，该牌数值越小，相同直接根据数值排序
        CountPointDesc,             // 牌的数量越多，该牌花色越大，相同直接根据花色排序
        CountPointAsc,              // 牌的数量越多，该牌花色越小，相同直接根据花色排序
        /// <summary>
        /// The meaning of each custom strategy is set per game.
        /// </summary>
        Custom1,                    // 自定义策略1
        Custom2,                    // 自定义策略2
        Custom3,                    // 自定义策略3
        Custom4,                    // 自定义策略4
    }
}
