/*
 * Result of using a prop, carried through the use chain: the prop used, final rewards, user prop
 * info before and after, props created, tasks and the chosen option name.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityRandom = UnityEngine.Random;

namespace Components.Prop
{
    /// <summary>
    /// 道具使用效果
    /// </summary>
    public class PropUseEffect
    {
        public Property PropUsed;
        public List<PropertyReward> FinalRewards;
        public UserPropInfo OldUserPropInfo;
        public UserPropInfo NewUserPropInfo;
        public Property[] PropCreated;
        public IEnumerable<PropertyReward> Tasks;
        public string optionName;
    }
}
