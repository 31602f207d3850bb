/*
 * Collects the item seeds of a prop's rewards, or of a single reward, into an array and hands them
 * to the linked PropStoredView.
 */
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using System.Collections.Generic;
using System.Linq;

namespace Components.Prop.View
{
    public class StoredItemPropView : PropAndRewardObject
    {
        public PropStoredView storedView;

        private void ShowStoredProp(IEnumerable<IUserItemSeed> itemDatas)
        {            
            storedView.UpdateModel(new PropStoredView.Model
            {
                itemDatas = itemDatas.ToArray(),
            });
        }

        protected override void UpdatePropAppr(Property prop)
        {
            // Seeds of all rewards are flattened in reward order into one sequence.
            ShowStoredProp(prop.rewards.SelectMany(r => r.GetSafeItemSeeds()));
        }

        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            ShowStoredProp(reward.GetSafeItemSeeds());
        }
    }
}
