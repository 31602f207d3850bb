namespace Nornerio.CoreData.Pattern
{

    /// <summary>
    /// 交互
    /// </summary>
    public static class InteractionNameSpace
    {
        /// <summary>
        /// 交互标题
        /// </summary>
        public const string Title = "interaction/title";

        /// <summary>
        /// 点击交互事件
        /// </summary>
        public const string OnClick = "interaction/on-click";

        /// <summary>
        /// 点击时是否保持事件
        /// </summary>
        public const string HoldEventWhenClick = "interaction/hold-event-when-click";

        /// <summary>
        /// 交互中的按钮
        /// </summary>
        public const string Buttons = "interaction/buttons";

        /// <summary>
        /// 是否可关闭，默认可关闭
        /// </summary>
        public const string EventCloseable = "interaction/event-closeable";
    }
}
