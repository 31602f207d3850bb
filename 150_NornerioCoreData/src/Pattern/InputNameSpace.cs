namespace Nornerio.CoreData.Pattern
{

    /// <summary>
    /// 单行输入框
    /// </summary>
    public static class InputNameSpace
    {
        /// <summary>
        /// 输入条件
        /// </summary>
        public const string Inputs = "event/inputs";
        /// <summary>
        ///  输入键
        /// </summary>
        public const string Key = "input/key";
        /// <summary>
        ///  输入标题
        /// </summary>
        public const string Title = "input/title";
        /// <summary>
        /// 输入提示
        /// </summary>
        public const string Placeholder = "input/placeholder";
        /// <summary>
        /// 输入校验正则表达式
        /// </summary>
        public const string Verify = "input/verify";
    }
}
