using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 表情氛围
    /// </summary>
    public enum EmotionAtmosphereId
    {
        /// <summary>
        /// Undefined at -1 has no wire key; Unknown at zero takes any unrecognised key. The four
        /// named atmospheres come in slow and fast pairs, odd values being slow and even values
        /// fast.
        /// </summary>
        Undefined = -1,
        [UnknownField]
        Unknown = 0,
        /// <summary>
        /// 红蓝 - 慢
        /// </summary>
        [CommField("emotion-atmosphere/red-blue-slow")]
        RedBlueSlow = 1,
        /// <summary>
        /// 红蓝 - 快
        /// </summary>
        [CommField("emotion-atmosphere/red-blue-fast")]
        RedBlueFast = 2,
        /// <summary>
        /// 花叶 - 慢
        /// </summary>
        [CommField("emotion-atmosphere/flower-leaf-slow")]
        FlowerLeafSlow  = 3,
        /// <summary>
        /// 花叶 - 快
        /// </summary>
        [CommField("emotion-atmosphere/flower-leaf-fast")]
        FlowerLeafFast  = 4,
    }
}
