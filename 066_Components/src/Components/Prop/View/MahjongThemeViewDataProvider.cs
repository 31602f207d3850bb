/*
 * Applies a named tile theme to the Tile found on a target object. A missing Tile throws, and an
 * unknown key returns leaving the tile unchanged. Otherwise the theme is applied, the category is
 * set to Fa, and the face is drawn with tileQualityConfig's active texture setting.
 */
using Components.Prop.View;
using UnityEngine;
using Mahjong;
using MahjongGames.Common.Tiles.Theme;
using System;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Prop.View
{
    [CreateAssetMenu(fileName = "麻将牌主题道具数据提供器", menuName = "NORNERIO/麻将牌主题道具数据提供器", order = 0)]
    [System.Serializable]
    public class MahjongThemeViewDataProvider : ScriptableObject, MahjongThemePropView.IMahjongRenderDelegate
    {
        [SerializeField]
        TileThemeConfig tileThemeConfig;

        [SerializeField]
        TileQualityConfig tileQualityConfig;

        public void SetTheme(UnityEngine.Object target, string key)
        {
            var tile = target.ParseComponent<Tile>();

            if (tile == null)
            {
                throw new Exception("使用MahjongThemePropView渲染麻将主题道具视图，但未配置麻将实例！");
            }

            TileTheme theme;
            if (!tileThemeConfig.TryGetTheme(key, out theme))
                return;

            tile.ApplyTheme(theme);

            tile.Category = TileCategory.Fa;

            tile.SetFace(tileQualityConfig.ActiveTextureSetting);
        }
    }
}
