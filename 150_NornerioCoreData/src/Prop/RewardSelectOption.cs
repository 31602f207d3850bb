/*
 * One named reward option, binding a name and an array of rewards.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Prop {

    [Serializable]
    public class RewardSelectOption {
        [CommField("option/name")]
        public string name;

        [CommField("option/rewards")]
        public PropertyReward[] rewards;
    }
}
