using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 道具任务类型
    /// </summary>
    public enum PropertyTaskType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        unknown = default,
        
        /// <summary>
        /// 单局任务
        /// </summary>
        [CommField("singlegame", null, PullGroup.Basic)]
        singleGame
    }
}
