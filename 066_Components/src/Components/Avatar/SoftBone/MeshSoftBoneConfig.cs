/*
 * Maps mesh ids to the names of bones that get soft-bone behaviour, and loads that table per
 * character from addressable assets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Addressable;
using UnityEngine;

namespace Components.Avatar.SoftBone
{
    [CreateAssetMenu(menuName = "EZSoftBone/外观模型-柔体骨骼配置表",fileName = "MeshSoftBoneConfig")]
    public class MeshSoftBoneConfig:ScriptableObject
    {
        [SerializeField] List<MeshBoneCfg> _meshBoneList;
        
        public string[] this[string meshId] => GetBonesByMeshId(meshId);

        private string[] GetBonesByMeshId(string meshId)
        {
            // The first entry with an equal meshId wins; an unknown id or a null bonesName yields
            // a new empty array.
            return _meshBoneList.FirstOrDefault(cfg => cfg.meshId == meshId)?.bonesName??(new string[]{});
        }
        
        [Serializable]
        public class MeshBoneCfg
        {
            public string meshId;
            public string[] bonesName;
        }

        public static MeshSoftBoneConfig Load(string characterId, AddressableResourcesLoader loader)
        {
            //Avatar/{characterId}/MeshSoftBoneConfig.asset
            string subPath = $"Avatar/{characterId}/",assetName = nameof(MeshSoftBoneConfig);
            // For a character id X the asset path is Avatar/X/MeshSoftBoneConfig.
            var assetPath = $"{subPath}{assetName}";
            return loader.Load<MeshSoftBoneConfig>(assetPath);
        }
    }
}
