/*
 * Preview builder that shows room theme and table item seeds in a PropStoredView. It takes the
 * clicked reward's seeds first and fills in missing types from the other rewards.
 */
using Components.Prop;
using Components.Prop.View;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using System.Linq;
using UnityEngine;
namespace Components.RewardPreview
{
    public class RoomThemePreview : PreviewBuilder
    {
        public PropStoredView propStoredView;
        public override void UpdateReward(PropertyReward reward, PropertyReward[] allRewards)
        {
            var items = GetPreviewItems(reward,allRewards,RoomThemeFilter);
            propStoredView.UpdateViews(items.ToArray());
        }

        bool RoomThemeFilter(IUserItemSeed seed)
        {
            // Room themes and any type that counts as a table item pass the filter.
            return seed.Type is StoredItemType.roomTheme 
                || seed.Type.IsTableItem();
        }
    }
}
