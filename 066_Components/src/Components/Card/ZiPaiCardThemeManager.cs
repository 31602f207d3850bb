/*
 * Applies the card theme chosen in the room's stored items each time the view model updates,
 * passing the theme name to ZiPaiCardMeshHelper. The first item of the card theme type decides,
 * and with none the configured default theme's name is used.
 */
using System.Linq;
using System.Threading.Tasks;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;

namespace Components.Card
{
    public class ZiPaiCardThemeManager: ModelingView<RoomStoredItems.HostRoomViewModel>
    {
        [SerializeField]
        private ZiPaiCardThemeConfig _config;
        
        private void ApplyTheme(string cardThemeName)
        {
            ZiPaiCardMeshHelper.RefreshTheme(cardThemeName);
        }

        public override Task UpdateView(RoomStoredItems.HostRoomViewModel model)
        {
            var maybeData = model.itemDatas.FirstOrDefault(i => i.Seed.Type == StoredItemType.ziPaiCardTheme);
            if(maybeData != null)
            {
                var themeData = maybeData.Seed as UserZiPaiCardThemeItemSeed;
                if(themeData != null)
                {
                    ApplyTheme(themeData.ThemeName);
                }
                else
                {
                    // An item of the theme type whose seed is another class is thrown as a
                    // configuration error, not skipped.
                    throw new System.InvalidCastException($"{maybeData.Seed.Type}: want type {typeof(UserZiPaiCardThemeItemSeed)}, but got {maybeData.Seed.GetType()}, should check seed config!");
                }
            }
            else
            {
                ApplyTheme(_config.Default.Name);
            }
            // The work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }
    }
}
