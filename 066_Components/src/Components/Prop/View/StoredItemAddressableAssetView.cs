/*
 * On each model update, chooses the asset reference for the item's Id from the config, falling
 * back to Default for a null model or an unknown Id, and passes it to the consumer component found
 * on assetConsumer.
 */
using System;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.AddressableAssets;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Prop.View
{
    /// <summary>
    /// 直存物体对应的地址资产视图，通过地址资产加载资源
    /// </summary>
    public class StoredItemAddressableAssetView : StoredItemView
    {
        [SerializeField] private UnityEngine.Object assetConsumer;
        [SerializeField] private StoredItemAddressableAssetConfig assetConfig;

        public override void UpdateModel(UserSimpleItemSeed model) {
            AssetReference assetReference = null;
            // A null model has no Id to look up, so Default is used directly.
            if (model == null) {
                assetReference = assetConfig.Default;
            } else if (!assetConfig.TryGetValue(model.Id, out assetReference)) {
                assetReference = assetConfig.Default;
            }

            // A missing reference or an empty GUID is logged with the requested id, and the
            // consumer is not called.
            if (assetReference == null || string.IsNullOrEmpty(assetReference.AssetGUID)) {
                DebugWrapper.LogError("#StoredItemAddressableAssetView# 查找id为" + model?.Id + "的资源失败！");
                return;
            }
            
            // assetConsumer is a serialized Object, resolved to the consumer interface here on
            // every update.
            assetConsumer.ParseComponent<IStoredItemAddressableAssetConsumer>().ConsumeAsset(assetReference);
        }
    }
}
