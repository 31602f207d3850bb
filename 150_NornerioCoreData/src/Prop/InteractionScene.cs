using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// 道具互动场景
    /// </summary>
    public enum InteractionScene
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        Unknown = 0,
        
        /// <summary>
        /// 种子（商店）场景
        /// </summary>
        [CommField("interaction.scene/seed", null, PullGroup.Basic)]
        Seed = 1,
        
        /// <summary>
        /// 道具种子场景
        /// </summary>
        [CommField("interaction.scene/prop", null, PullGroup.Basic)]
        Prop = 2
    }
}
