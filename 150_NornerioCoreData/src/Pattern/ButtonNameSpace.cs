namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// 按钮
    /// </summary>
    public static class ButtonNameSpace
    {
        /// <summary>
        /// "保选、选择、作住、开牌"等按钮展现文本
        /// </summary>
        public const string Title = "button/title";

        /// <summary>
        /// 补充描述
        /// </summary>
        public const string Description = "button/description";

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        public const string OnClick = "button/on-click";

        /// <summary>
        /// 点击按钮是否关闭事件弹窗
        /// </summary>
        public const string HoldEventWhenClick = "button/hold-event-when-click";

        /// <summary>
        /// 点击时扣减花生豆数量
        /// </summary>
        public const string HoldPipWhenClick = "button/hold-pip-when-click";

        /// <summary>
        /// 按钮外观
        /// </summary>
        public const string Appearance = "button/appearance";

        /// <summary>
        /// 描述文本使用此外观
        /// </summary>
        public const string DescriptionAppearance = "button/description-appearance";

        /// <summary>
        /// Keys describing where a button's look comes from; Source takes one of the NsSource
        /// values.
        /// </summary>
        public static class NsAppearance
        {
            /// <summary>
            /// 外观数据来源
            /// </summary>
            public const string Source = "appearance/source";

            /// <summary>
            /// Values for Source. Default uses the script's built-in look, Seed the standard coin
            /// look, and SeedAppr a look given separately.
            /// </summary>
            public static class NsSource
            {
                /// <summary>
                /// 使用脚本内置的按钮外观
                /// </summary>
                public const string Default = "appearance.source/default";

                /// <summary>
                /// 使用标准的币种按钮外观
                /// </summary>
                public const string Seed = "appearance.source/seed";

                /// <summary>
                /// 使用额外指定的币种按钮外观
                /// </summary>
                public const string SeedAppr = "appearance.source/seed-appearance";
            }
        }
    }
}
