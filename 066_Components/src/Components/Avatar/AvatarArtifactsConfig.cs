/*
 * A per-character ScriptableObject listing attachable artifacts, each an id, a bone name and an
 * Addressable asset reference; Load fetches it by avatar name and lookups go by id.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Components.Addressable;

namespace Components.Avatar
{
    [CreateAssetMenu(fileName = "AvatarArtifacts", menuName = "NORNERIO/Avatar/人物资产配置表", order = 0)]
    public class AvatarArtifactsConfig : ScriptableObject
    {
        [SerializeField] private Item[] artifacts;

        public static AvatarArtifactsConfig Load(string avatarName, AddressableResourcesLoader loader)
        {
            var path = $"Avatar/{avatarName}/AvatarArtifacts";
            var config = loader.Load<AvatarArtifactsConfig>(path);
            // When the loader returns null, an empty instance is created, so callers get a config
            // whose lookups return null instead of a null config.
            return config ?? ScriptableObject.CreateInstance<AvatarArtifactsConfig>();
        }

        /// <summary>
        /// The null-conditional covers an unset array; with duplicate ids the first match wins.
        /// </summary>
        public Item GetItemById(string id) => artifacts?.FirstOrDefault(a => a.Id == id);

        [System.Serializable]
        public class Item
        {
            public string Id;
            public string AttachBone;
            public AssetReference Artifact;
        }
    }
}
