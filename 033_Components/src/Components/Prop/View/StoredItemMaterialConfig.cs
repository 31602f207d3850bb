/*
 * A stored-item config whose entries are materials keyed by asset name.
 */
using UnityEngine;

namespace Components.Prop.View
{
    [CreateAssetMenu(menuName = "NORNERIO/直存物体-材质配置表")]
    public class StoredItemMaterialConfig : StoredItemConfig<Material>
    {
        
    }
}
