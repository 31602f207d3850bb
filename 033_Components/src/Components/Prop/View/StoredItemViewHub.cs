/*
 * Routes stored-item seeds to the views registered for each item type. On first use the views
 * array is indexed by type into a MultiDictionary, and each UserSimpleItemSeed then updates every
 * view of its type. With updateAllByNull, types that got no usable seed in this call are updated
 * with null.
 */
using System.Collections.Generic;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using ViewComponents.Data;

namespace Components.Prop.View
{
    public abstract class StoredItemViewHub<T> : ModelingViewInTime<T>
    {
        public StoredItemView[] views;
        private MultiDictionary<StoredItemType, StoredItemView> dict;

        public void UpdateViews(IUserItemSeed[] datas, bool updateAllByNull = false)
        {
            // The index is built once, so views added to the array later are not picked up.
            if (dict == null)
            {
                dict = new MultiDictionary<StoredItemType, StoredItemView>();
                for (var i = 0; i < views.Length; i++)
                {
                    dict.Add(views[i].Type, views[i]);
                }
            }

            HashSet<StoredItemType> untouchedTypes = null;
            if (updateAllByNull)
            {
                // Every known type starts as untouched and is removed once a seed for it is
                // applied.
                untouchedTypes = new HashSet<StoredItemType>(dict.Keys);
            }

            foreach (var data in datas)
            {
                if (!dict.ContainsKey(data.Type)) continue;
                var simpleSeed = data as UserSimpleItemSeed;
                // Types without a view, and seeds that are not UserSimpleItemSeed, are skipped, so
                // they leave their type untouched.
                if (simpleSeed == null) continue;

                foreach (var itemView in dict[data.Type])
                {
                    itemView.UpdateModel(simpleSeed);
                }

                if (updateAllByNull)
                {
                    untouchedTypes.Remove(data.Type);
                }
            }

            // 未收到数据的类型以空数据刷新
            if (updateAllByNull && untouchedTypes.Count > 0)
            {
                foreach (var type in untouchedTypes)
                {
                    foreach (var itemView in dict[type])
                    {
                        itemView.UpdateModel(null);
                    }
                }
            }
        }
    }
}
