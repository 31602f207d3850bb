/*
 * ScriptableObject asset that maps stored item types to a preview prefab, an initial scale and a
 * scale range. The view looks up the entry for a reward's type and asks the asset to instantiate
 * that prefab under a parent. Every PreviewBuilder in the new instance then receives the reward
 * data. The static Instance points at the most recently constructed object of this class.
 */
using Components.Attributes;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.View;
using Components.ResourceDatabase;
using Components.UserStoreInfo;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
namespace Components.RewardPreview
{
    [CreateAssetMenu(menuName="NORNERIO/奖励预览配置",fileName = "RewardPreviewConfig")]
    public class RewardPreviewConfig : ScriptableObject
    {
        [Serializable]
        public class PreviewConfig
        {
            public StoredItemType type;
            public float initScale;
            public ViewComponents.Data.FloatRange scaleRange;
            public PreviewBuilder prefab;
        }
        public PreviewConfig[] configs;

        public static RewardPreviewConfig Instance { get; private set; }
        public RewardPreviewConfig()
        {
            Instance = this;
        }

        public PreviewConfig GetConfig(PropertyReward reward)
        {
            StoredItemType type = reward.GetStoredItemType();
            // Yields null when no entry has the reward's type. If several entries share a type,
            // the first one is used.
            return configs.FirstOrDefault(x => x.type == type);
        }

        public PreviewBuilder CreatePreview(PropertyReward reward,PropertyReward[] allRewards, Transform parent)
        {
            PreviewBuilder config = Instantiate(GetConfig(reward).prefab, parent);
            // GetComponentsInChildren includes the root's own PreviewBuilder, so the root and any
            // nested active builders each get UpdateReward with the same reward and list.
            var builders = config.GetComponentsInChildren<PreviewBuilder>();
            foreach (var builder in builders)
            {
                builder.UpdateReward(reward, allRewards);
            }

            return config;
        }
    }
}
