/*
 * Addressable asset table tagged with the StoredItemType it serves; Type exposes the same public
 * field read-only.
 */
using Components.Addressable;
using Nornerio.CoreData.StoredItem;
using UnityEngine;

namespace Components.Prop.View
{
    /// <summary>
    /// 直存物体类型对应的 Addressable 资产配置表
    /// </summary>
    [CreateAssetMenu(menuName = "NORNERIO/直存物体-Addressable资源配置表")]
    public class StoredItemAddressableAssetConfig : AddressableAssetsConfig
    {
        [SerializeField] public StoredItemType type;

        public StoredItemType Type => type;
    }
}
