/*
 * Describes recycling for a prop: whether it is enabled and which rewards it gives, which
 * Property.GetPropRecycleRealRewards reads.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
	[Serializable]
    public class PropertyRecycle
    {

        [CommField("recycle/enable?")] public bool enable;
        [CommField("recycle/rewards")] public PropertyReward[] _rewards;

        public PropertyReward[] rewards
        {
            get
            {
                // Null is replaced by a stored empty array, so callers can enumerate without a
                // null check.
                if (_rewards == null)
                {
                    _rewards = Array.Empty<PropertyReward>();
                }

                return _rewards;
            }
            set => _rewards = value;
        }
    }
}
