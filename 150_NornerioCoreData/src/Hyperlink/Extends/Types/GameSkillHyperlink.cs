/*
 * Game skill link carrying the skill type and, for the match-three skill, the freeze countdown
 * time to reduce. Equality covers both fields.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 游戏技能
    /// </summary>
    public class GameSkillHyperlink : AHyperlink
    {
        public GameSkillHyperlink()
        {
            Type = HyperlinkType.GameSkill;
        }

        /// <summary>
        /// 游戏技能类型
        /// </summary>
        [CommField("game-skill/type")]
        public GameSkillType GameSkillType;

        /// <summary>
        /// 三消技能，冰冻倒计时时间
        /// </summary>
        [CommField("match-three-effect/reduce-time")]
        public long MatchThreeReduceTime;

        protected bool Equals(GameSkillHyperlink other)
        {
            return GameSkillType == other.GameSkillType && MatchThreeReduceTime == other.MatchThreeReduceTime;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Needs an exact type match, so a subclass instance never equals this one.
            if (obj.GetType() != this.GetType()) { return false; }
            return Equals((GameSkillHyperlink)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: a skill type whose value is 1 with a reduce time of 5 gives 1 * 397 ^ 5
                // = 392, since a small long hashes to itself.
                return ((int)GameSkillType * 397) ^ MatchThreeReduceTime.GetHashCode();
            }
        }
    }
}
