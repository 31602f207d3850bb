/*
 * Holds one owned halo entry for the views: its seed, expiry time, new flag, enabled state and a
 * display level bucketed from the appearance level.
 */
using Nornerio.CoreData.StoredItem.Extends;

namespace Components.Prop.View
{
    public class HaloModel
    {
        public UserHaloItemSeed haloData;
        public bool isNew;
        public long expiredTime;
        public int level;
        public bool? enabled;

        public HaloModel(UserHaloItemSeed seed)
        {
            this.haloData = seed;
            this.level = GetHaloLevel(seed?.AppearanceLevel ?? 0);
        }

        /// <summary>
        /// Buckets the appearance level into ±1..±3 and never returns 0. For example, -8 gives -3,
        /// -4 gives -2, 0 gives 1, 5 gives 2 and 9 gives 3. A null seed in the constructor counts
        /// as 0, so its level is 1.
        /// </summary>
        public static int GetHaloLevel(long haloAppearanceLevel)
        {
            if (haloAppearanceLevel <= -7)
                return -3;
            if (haloAppearanceLevel <= -3)
                return -2;
            if (haloAppearanceLevel < 0)
                return -1;
            if (haloAppearanceLevel <= 2)
                return 1;
            if (haloAppearanceLevel <= 6)
                return 2;
            return 3;

        }

        /// <summary>
        /// 剩余时间
        /// </summary>
        public long LastTime
        {
            // Milliseconds until expiry on the prop server clock; the value is negative once the
            // entry has expired.
            get
            {
                return expiredTime - App.database.NowMsInPropSvr;
            }
        }
    }
}
