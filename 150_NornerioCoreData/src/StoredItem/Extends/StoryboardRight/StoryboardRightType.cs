using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends.StoryboardRight
{
    /// <summary>
    /// (用户)故事板权限
    /// </summary>
    public enum StoryboardRightType
    {
        /// <summary> 未定义 </summary>
        [UnknownField] None = 0,
        /// <summary> 问牌名片权限 </summary>
        [CommField(key:"storyboard-right.type/mj-ask-card")] MjAskCard = 1,
    }
}
