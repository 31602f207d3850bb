using Nornerio.Bamboo.Debug;
using Nornerio.CoreData.Pattern;
using GameBase;

namespace Components.PlayerInfo
{
    /// <summary>
    /// 播放动画的类型
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// Ordered by how much is shown, from full at 0 to hidden at 2.
        /// </summary>
        FullyVisible = 0, // 全显示
        PartlyVisible = 1, // 半显示
        Hidden = 2// 全隐藏
    }
}
