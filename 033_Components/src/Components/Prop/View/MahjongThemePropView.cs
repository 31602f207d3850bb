/*
 * Shows a mahjong-theme prop. It finds the theme item seed in a reward or among a property's
 * rewards and passes the theme name, with the tile object, to a render delegate.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;
using System;
using System.Linq;

namespace Components.Prop.View
{
    public class MahjongThemePropView : PropAndRewardObject
    {
        public interface IMahjongRenderDelegate
        {
            void SetTheme(UnityEngine.Object target, string key);
        }

        [SerializeField] private UnityEngine.Object _dataProvider;
        [SerializeField] private UnityEngine.Object mahjongTile;


        protected override void UpdatePropAppr(Property prop)
        {
            base.UpdatePropAppr(prop);
            UpdateApprByReward(GetThemeFromRewards(prop.rewards));
        }

        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            base.UpdateRewardAppr(reward);
            UpdateApprByReward(GetThemeFromReward(reward));
        }

        private void UpdateApprByReward(UserMahjongThemeItemSeed userMahjongThemeItemSeed)
        {
            // A missing theme seed is an error here, including a property with no rewards: the
            // view throws rather than show an unthemed tile.
            if (userMahjongThemeItemSeed == null)
            {
                throw new Exception($"使用{nameof(MahjongThemePropView)}渲染麻将主题道具视图，但道具奖励中不含此类奖励！");
            }
            // A delegate object that does not yield the interface makes the call skip without an
            // error.
            _dataProvider.ParseComponent<IMahjongRenderDelegate>()?.SetTheme(mahjongTile, userMahjongThemeItemSeed.ThemeName);
        }

        UserMahjongThemeItemSeed GetThemeFromRewards(IEnumerable<PropertyReward> rewards)
        {
            UserMahjongThemeItemSeed theme = null;
            foreach (var reward in rewards)
            {
                // Stops at the first reward that holds a theme; later rewards are not read.
                theme = GetThemeFromReward(reward);
                if (theme != null)
                {
                    break;
                }
            }
            return theme;
        }

        UserMahjongThemeItemSeed GetThemeFromReward(PropertyReward reward)
        {
            // Only the first mahjongTheme seed is checked, and if it is not a
            // UserMahjongThemeItemSeed the result is null even when a later seed is.
            return reward.GetSafeItemSeeds().FirstOrDefault(s => s.Type == StoredItemType.mahjongTheme) as UserMahjongThemeItemSeed;
        }
    }
}
