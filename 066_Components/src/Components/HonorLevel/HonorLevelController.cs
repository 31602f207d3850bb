/*
 * Converts a user's honor level into per-type sign counts and packs those counts with the user's
 * level and exp into a read-only HonorLevelModel for the views.
 */
using Nornerio.CoreData.User;

namespace Components.HonorLevel
{
    public static class HonorLevelController
    {
        public const int SignTypeCount = 3;
        public const int SignStep = 5;

        public static HonorLevelModel GetHonorLevelModel(this UserPropInfo info)
        {
            var levelSigns = GetLevelSign(info.honorLevel);
            return new(info, levelSigns);
        }

        /// <summary>
        /// Base-5 split in which the last type takes whatever is left, unbounded. Example: 37 gives
        /// 37 % 5 = 2, then 7 % 5 = 2, then the remaining 1, so [2, 2, 1].
        /// </summary>
        public static long[] GetLevelSign(long level)
        {
            var levelSigns = new long[SignTypeCount];
            for (var i = 0; i < levelSigns.Length - 1; i++)
            {
                levelSigns[i] = level % SignStep;
                level /= SignStep;
            }

            levelSigns[^1] = level;
            return levelSigns;
        }
    }

    public class HonorLevelModel
    {
        public readonly string Username;
        public readonly long Level;
        public readonly long Exp;
        public readonly long ExpToUpgrade;
        /// <summary>
        /// Indexed by (int)LevelSignType, as filled by GetLevelSign.
        /// </summary>
        public readonly long[] LevelSigns;

        public HonorLevelModel(UserPropInfo info, long[] levelSigns)
        {
            Username = info.userName;
            Level = info.honorLevel;
            Exp = info.honorExperience;
            ExpToUpgrade = info.honorExpToUpgrade;
            LevelSigns = levelSigns;
        }
    }
}
