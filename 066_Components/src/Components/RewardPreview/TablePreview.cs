/*
 * Preview builder for table items and table-top mats. It gathers matching seeds from the rewards,
 * then fills any types still missing with the user's currently valid table items. The combined
 * seeds are shown in a PropStoredView, and an optional indicator marks the view for the reward's
 * own item type.
 */
using System;
using Components.Attributes;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.View;
using Components.UserStoreInfo;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
namespace Components.RewardPreview
{

    public class TablePreview : PreviewBuilder
    {
        [SerializeField,AllowNone]protected PreviewIndicatorView _previewIndicator;
        public PropStoredView propStoredView;
        public override void UpdateReward(PropertyReward reward, PropertyReward[] allRewards)
        {
            var items = GetPreviewItems(reward,allRewards,TablePreviewFilter);
            // User items only add types not already covered by reward seeds, so reward items take
            // precedence. Without user info, only reward seeds are shown.
            if (App.database.UserInfo != null)
            {
                foreach (var userItem in App.database.UserInfo.GetValidTableItems(App.database))
                {
                    if (items.All(seed => seed.Type != userItem.Seed.Type))
                    {
                        items.Add(userItem.Seed);
                    }
                }
            }
            
            
            // The views must be updated first, because ShowPreviewIndicator searches them.
            propStoredView.UpdateViews(items.ToArray());
            
            ShowPreviewIndicator(reward, propStoredView.views);
        }

        bool TablePreviewFilter(IUserItemSeed s)
        {
            return s.Type.IsTableItem() || s.Type == StoredItemType.tableTopMat;
        }

        void ShowPreviewIndicator(PropertyReward reward, StoredItemView[] views)
        {
            if (!_previewIndicator)
            {
                return;
            }

            // The indicator targets the view whose type matches the reward's first seed. Nothing
            // is shown when no indicator is assigned or no view has that type.
            var seed = reward.GetSafeItemSeeds().First();
            if (seed == null)
            {
                return;
            }

            var view = views.FirstOrDefault(view => view.Type == seed.Type);

            if (!view)
            {
                return;
            }
            
            _previewIndicator.UpdateModel(new PreviewIndicatorView.Model
            {
                isShow = true,

                name = reward.GetName(),
                targetType = view.Type
            });
        }
    }
}
