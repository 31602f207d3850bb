using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 互动场景可见条件
    /// </summary>
    public enum InteractionVisibleCondition
    {
        /// <summary>
        /// 默认可见
        /// </summary>
        [UnknownField]
        Default = 0,

        /// <summary>
        /// 上架的种子。
        /// </summary>
        [CommField("interaction.visible-condition/sale?", null, PullGroup.Basic)]
        Sale = 1,

        /// <summary>
        /// 未上架的种子
        /// </summary>
        [CommField("interaction.visible-condition/not-sale?", null, PullGroup.Basic)]
        NotSale = 2,

        /// <summary>
        /// 未过期且未使用的道具
        /// </summary>
        [CommField("interaction.visible-condition/can-use?", null, PullGroup.Basic)]
        CanUse = 3,

        /// <summary>
        /// 不可使用的道具
        /// </summary>
        [CommField("interaction.visible-condition/cant-use?", null, PullGroup.Basic)]
        CantUse = 4,

        /// <summary>
        /// 可以回收
        /// </summary>
        [CommField("interaction.visible-condition/can-recycle?", null, PullGroup.Basic)]
        CanRecycle = 5,

        /// <summary>
        /// 可以转赠
        /// </summary>
        [CommField("interaction.visible-condition/can-transfer?", null, PullGroup.Basic)]
        CanTransfer = 6,

        /// <summary>
        /// 可以转赠接收
        /// </summary>
        [CommField("interaction.visible-condition/can-accept-transfer?", null, PullGroup.Basic)]
        CanAcceptTransfer = 7,

        /// <summary>
        /// 可以转赠撤销
        /// </summary>
        [CommField("interaction.visible-condition/can-cancel-transfer?", null, PullGroup.Basic)]
        CanCancelTransfer = 8,

        /// <summary>
        /// 移动端
        /// </summary>
        [CommField("interaction.visible-condition/is-mobile", null, PullGroup.Basic)]
        IsMobile = 101,

        /// <summary>
        /// 桌面端
        /// </summary>
        [CommField("interaction.visible-condition/is-desktop", null, PullGroup.Basic)]
        IsDesktop = 102,
    }
}
