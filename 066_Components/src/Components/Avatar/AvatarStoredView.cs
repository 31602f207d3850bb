using System;
using Components.Prop.View;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Components.Avatar
{
    /// <summary>
    /// Hands the item seeds of one avatar to the hub's view update. Every avatar's view gets the
    /// published model; only the view under the target player applies it.
    /// </summary>
    public class AvatarStoredView : StoredItemViewHub<AvatarStoredView.Model>
    {
        [Serializable]
        public struct Model
        {
            public IUserItemSeed[] itemDatas;
            public AvatarPlayer targetPlayer;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.targetPlayer != GetComponentInParent<AvatarPlayer>())
                return;
            UpdateViews(model.itemDatas, true);
        }
    }
}
