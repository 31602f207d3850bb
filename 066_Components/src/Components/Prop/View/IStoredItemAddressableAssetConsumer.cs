/*
 * Takes in an Addressables asset reference for a stored item.
 */
using UnityEngine.AddressableAssets;

namespace Components.Prop.View
{
    public interface IStoredItemAddressableAssetConsumer
    {
        void ConsumeAsset(AssetReference assetReference);
    }
}
