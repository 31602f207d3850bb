/*
 * ScriptableObject config, created from the editor's asset menu, that maps stored-item ids to
 * prefabs.
 */
using UnityEngine;

namespace Components.Prop.View
{
    [CreateAssetMenu(menuName = "NORNERIO/直存物体-预设配置表")]
    public class StoredItemPrefabConfig:StoredItemConfig<GameObject>
    {
        
    }
}
