/*
 * Abstract base for views of one stored item type, exposing the serialized type and an update that
 * takes a simple item seed.
 */
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;

namespace Components.Prop.View
{
    public abstract class StoredItemView : MonoBehaviour
    {
        [SerializeField] private StoredItemType type;
        public StoredItemType Type => type;

        public abstract void UpdateModel(UserSimpleItemSeed model);
    }
}
