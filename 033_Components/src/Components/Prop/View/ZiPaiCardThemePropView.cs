/*
 * Applies a card theme from a prop or reward to the ziPaiCard object: it finds the first
 * ziPaiCardTheme item seed in the rewards and passes its theme name to an IZiPaiCardRenderDelegate
 * obtained from _dataProvider. A prop or reward with no such seed throws an exception instead of
 * leaving the card unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using ViewComponents.Runtime.Script.Ext;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Components.Prop.View
{
    public class ZiPaiCardThemePropView : PropAndRewardObject
    {
        /// <summary>
        /// Serialized as a plain Object so any asset or component can be assigned; it is converted
        /// to the delegate interface at render time.
        /// </summary>
        [SerializeField] private Object _dataProvider;
        [SerializeField] private Object ziPaiCard;
        
        public interface IZiPaiCardRenderDelegate
        {
            void SetCardTheme(Object target, string key);
        }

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

        private void UpdateApprByReward(UserZiPaiCardThemeItemSeed userZiPaiCardThemeItemSeed)
        {
            if (userZiPaiCardThemeItemSeed == null)
            {
                throw new Exception($"使用ZiPaiCardThemePropView渲染字牌3D牌主题道具视图，但道具奖励中不含此类奖励！");
            }

            var target = _dataProvider.ParseComponent<IZiPaiCardRenderDelegate>();
            // When _dataProvider yields no delegate, nothing is applied.
            target?.SetCardTheme(ziPaiCard, userZiPaiCardThemeItemSeed.ThemeName);
        }

        private UserZiPaiCardThemeItemSeed GetThemeFromRewards(IEnumerable<PropertyReward> rewards)
        {
            UserZiPaiCardThemeItemSeed result = null;
            // Rewards are checked in order and the first one holding a theme seed wins.
            foreach (var r in rewards)
            {
                if ((result = GetThemeFromReward(r)) != null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Only the first seed of type ziPaiCardTheme is considered; if that seed is not a
        /// UserZiPaiCardThemeItemSeed the cast gives null.
        /// </summary>
        private UserZiPaiCardThemeItemSeed GetThemeFromReward(PropertyReward reward) =>
            reward.GetSafeItemSeeds().FirstOrDefault(s => s.Type == StoredItemType.ziPaiCardTheme) as
                UserZiPaiCardThemeItemSeed;
    }
}
