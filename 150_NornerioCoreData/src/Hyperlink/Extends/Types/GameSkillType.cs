/*
 * Lists game skill kinds; members with a CommField attribute carry a string key, and UnKnown is
 * marked UnknownField.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 游戏技能类型
    /// </summary>
    public enum GameSkillType
    {
        /// <summary>
        /// Zero is the enum default, so an unset value reads as UnKnown.
        /// </summary>
        [UnknownField]
        UnKnown = 0,
        /// <summary>
        /// 3消通知，全屏清空
        /// </summary>
        [CommField("match-three-effect/explosion-all")]
        MatchThreeExplosionAll = 1,
        /// <summary>
        /// 3消通知，增加时间
        /// </summary>
        [CommField("match-three-effect/reduce-time")]
        MatchThreeReduceTime = 2,
        /// <summary>
        /// These two members carry no CommField string.
        /// </summary>
        MatchThreeFrozenTower = 3,
        MatchThreeFrozenEnemy = 4,
    }
}
