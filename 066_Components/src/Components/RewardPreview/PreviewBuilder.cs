/*
 * Base component for objects that build a reward preview. Subclasses implement UpdateReward to
 * fill their own view. GetPreviewItems gathers the item seeds to show: it takes the clicked
 * reward's filtered seeds first, then adds seeds from the other rewards only for item types not
 * yet in the list.
 */
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.View;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Components.RewardPreview
{

    public abstract class PreviewBuilder : MonoBehaviour
    {
        public Transform adjustNode;
        public abstract void UpdateReward(PropertyReward reward,PropertyReward[] allRewards);

        protected List<IUserItemSeed> GetPreviewItems(PropertyReward reward,PropertyReward[] allRewards, System.Func<IUserItemSeed,bool> previewFilter)
        {
            List<IUserItemSeed> items = reward.GetSafeItemSeeds().Where(previewFilter).ToList();

            // The type check runs against the growing list, so the first seed of each new type
            // wins. Duplicate types that come from the clicked reward itself are all kept.
            allRewards.SelectMany(r => r.GetSafeItemSeeds()).Where(seed => previewFilter(seed) && items.All(item => item.Type != seed.Type)).ForEach(seed =>
            {
                items.Add(seed);
            });
            return items;
        }

        public virtual void Destroy()
        {
            
        }
    }
}
