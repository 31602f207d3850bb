using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 道具任务全场游戏类型
    /// </summary>
    public enum PropertyTaskGameType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        unknown = default,

        /// <summary>
        ///  min-shang-bai  -> Simple Game Type, Easy Mode
        /// </summary>
        [CommField("msxy_easy", null, PullGroup.Basic)]
        msxy_easy,

        /// <summary>
        /// min-shang-bai  -> Simple Game Type, DEVIL Mode
        /// </summary>
        [CommField("msxy_devil", null, PullGroup.Basic)]
        msxy_devil,
    }
}
