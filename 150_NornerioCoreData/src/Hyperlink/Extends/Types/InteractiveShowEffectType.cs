/*
 * Lists the display strengths for interactive animation effects, with CommField string keys on the
 * strong and normal members.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 动画特效类型
    /// </summary>
    public enum InteractiveShowEffectType
    {
        /// <summary>
        /// The zero default value, marked UnknownField.
        /// </summary>
        [UnknownField]
        UnKnown = 0,

        /// <summary>
        /// 强特效
        /// </summary>
        [CommField("interactive/show-effect-type-strong")]
        ShowEffectTypeStrong = 1,

        /// <summary>
        /// 普通
        /// </summary>
        [CommField("interactive/show-effect-type-normal")]
        ShowEffectTypeNormal = 2,
        /// <summary>
        /// Unlike the members above, this one has no CommField string.
        /// </summary>
        InteractingUserShow = 3,

    }
}
