/*
 * Describes mahjong tile themes as named sets of material overrides and applies the chosen one.
 * TileThemeManager takes the first mahjong theme item from the room's stored items and looks its
 * name up in the config. Without such an item, or with an unknown name, the default theme is
 * applied to TileManager.
 */
using Components;
using Components.RoomStoredItems;
using DefaultNamespace;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace MahjongGames.Common.Tiles.Theme
{
    [Serializable]
    public class TileTheme
    {
        /// <summary>
        /// Pairs a render part and a material index with a material.
        /// </summary>
        [Serializable]
        public class MaterialConfig
        {
            public TileRenderParts Part;
            public int MatIndex;
            public Material Material;
        }

        public string Name;
        public MaterialConfig[] MaterialConfigs;
    }

    [CreateAssetMenu(fileName = "麻将主题配置", menuName = "麻将主题配置")]
    public class TileThemeConfig : ScriptableObject
    {
        [SerializeField]
        TileTheme _default;

        [SerializeField]
        TileTheme[] _themes;

        /// <summary>
        /// Names compare case-insensitively and the first match wins. With no match, including a
        /// null name, tileTheme is still set to the default and false is returned.
        /// </summary>
        public bool TryGetTheme(string themeName, out TileTheme tileTheme)
        {
            tileTheme = _default;
            foreach (var theme in _themes)
            {
                if (theme.Name.Equals(themeName, StringComparison.OrdinalIgnoreCase))
                {
                    tileTheme = theme;
                    return true;
                }
            }
            return false;
        }
        public TileTheme Default => _default;
        public StoredItemType Type => StoredItemType.mahjongTheme;
        public Dictionary<string, TileTheme> GetAll()
        {
            // Keys are case-sensitive names, so a duplicate name throws, while names that differ
            // only in case both appear.
            return _themes.ToDictionary(t => t.Name);
        }
    }

    public class TileThemeManager : ModelingView<HostRoomViewModel>
    {
        [SerializeField]
        TileThemeConfig _config;
        void ApplyTheme(string themeName)
        {
            // The bool is ignored, since a failed lookup already leaves the default theme in
            // theme.
            _config.TryGetTheme(themeName, out var theme);
            ApplyTheme(theme);
        }
        void ApplyTheme(TileTheme theme)
        {
            var mgr = Mahjong.TileManager.Instance;
            if (mgr != null)
            {
                mgr.ApplyTheme(theme);
            }
        }

        public override Task UpdateView(HostRoomViewModel model)
        {
            var userItem = model.itemDatas.FirstOrDefault(i => i.Seed.Type == StoredItemType.mahjongTheme);
            if (userItem != null)
            {
                if (userItem.Seed is UserMahjongThemeItemSeed seed)
                {
                    ApplyTheme(seed.ThemeName);
                }
                else
                {
                    // A mahjong theme item whose seed has another type is treated as a
                    // configuration error and throws.
                    throw new InvalidCastException($"{userItem.Seed.Type}: want type {typeof(UserMahjongThemeItemSeed)}, but got {userItem.Seed.GetType()}, should check seed config!");
                }
            }
            else
            {
                ApplyTheme(_config.Default);
            }
            return Task.CompletedTask;
        }

    }
}
