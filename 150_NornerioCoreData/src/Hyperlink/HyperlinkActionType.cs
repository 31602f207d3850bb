using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>
    /// 超链接动作类型
    /// </summary>
    public enum HyperlinkActionType
    {
        /// <summary>
        /// Undefined sits apart from Unknown: only Unknown carries UnknownField, so -1 has no wire
        /// key and is never what an unrecognised key maps to.
        /// </summary>
        Undefined = -1,
        [UnknownField]
        Unknown = 0,

        /// <summary>
        /// 打开
        /// </summary>
        [CommField("open")]
        Open = 1,

        /// <summary>
        /// 跳转
        /// </summary>
        [CommField("sync")]
        Sync = 2,

        /// <summary>
        /// 打开或同步
        /// </summary>
        OpenOrRequest = 3,
    }
}
