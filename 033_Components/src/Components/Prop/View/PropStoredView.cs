/*
 * Wraps an array of user item seeds as its model and passes them straight to the hub's
 * UpdateViews, leaving timeTaken unchanged.
 */
using System;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Components.Prop.View
{
    public class PropStoredView : StoredItemViewHub<PropStoredView.Model>
    {
        [Serializable]
        public struct Model
        {
            public IUserItemSeed[] itemDatas;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            UpdateViews(model.itemDatas, true);
        }
    }
}
