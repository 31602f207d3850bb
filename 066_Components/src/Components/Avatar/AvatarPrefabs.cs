/*
 * Holds, for one avatar, the prefabs available in each body or clothing category. Each category
 * has its own pool. Load fetches the asset at "Avatar/{name}/AvatarPrefabs" through the loader,
 * falls back to an empty instance and records the name. GetPoolByCategory routes a category to its
 * pool, and FindPrefabByCategory and AddPrefabToCategory both go through it. A pool identifies
 * prefabs by their lowercased GameObject name and can pick the first or a random one.
 */
using System.Collections.Generic;
using System.Linq;
using Components.Addressable;
using EZhex1991.EZSoftBone;
using UnityEngine;
using UnityEngine.Assertions;

namespace Components.Avatar
{
    [CreateAssetMenu(fileName = "AvatarPrefabs", menuName = "3D形象服饰类型资源配置")]
    public class AvatarPrefabs : ScriptableObject
    {
        /// <summary>
        /// This property hides the inherited UnityEngine.Object.name, so the assignment in Load
        /// sets only this value, not the asset object's name.
        /// </summary>
        public string name { get; private set; }
        public GameObject bonePrefab;
        private Dictionary<string, EZSoftBone> bonesCatch;

        /// <summary>
        /// Each pool's name is only a label; lookups go through GetPoolByCategory, not this string.
        /// </summary>
        public AvatarElementPool headPool = new AvatarElementPool() {name = "头"};
        public AvatarElementPool bodyUpperPool = new AvatarElementPool() {name = "上身"};
        public AvatarElementPool bodyLowerPool = new AvatarElementPool() {name = "下身"};
        public AvatarElementPool hairPool = new AvatarElementPool() {name = "发型"};
        public AvatarElementPool eyesPool = new AvatarElementPool() {name="眼睛"};
        public AvatarElementPool eyelashesPool = new AvatarElementPool(){name = "睫毛"};
        public AvatarElementPool clothPool = new AvatarElementPool() {name = "上装"};
        public AvatarElementPool pantsPool = new AvatarElementPool() {name = "下装"};
        public AvatarElementPool shoesPool = new AvatarElementPool() {name = "鞋子"};
        public AvatarElementPool decorationsPool = new AvatarElementPool() {name = "饰品"};

        /// <summary>
        /// Categories without a case here return null, which makes FindPrefabByCategory return null
        /// and AddPrefabToCategory do nothing.
        /// </summary>
        public AvatarElementPool GetPoolByCategory(AvatarCategory category)
        {
            switch (category)
            {
                case AvatarCategory.Head: return headPool;
                case AvatarCategory.BodyUpper: return bodyUpperPool;
                case AvatarCategory.BodyLower: return bodyLowerPool;
                case AvatarCategory.Hair: return hairPool;
                case AvatarCategory.Eyes: return eyesPool;
                case AvatarCategory.Eyelashes: return eyelashesPool;
                case AvatarCategory.Cloth: return clothPool;
                case AvatarCategory.Pants: return pantsPool;
                case AvatarCategory.Shoes: return shoesPool;
                case AvatarCategory.Decorations: return decorationsPool;
                default: return null;
            }
        }

        public GameObject FindPrefabByCategory(AvatarCategory category, string meshId)
        {
            var pool = GetPoolByCategory(category);
            if (pool == null) return null;
            return pool.FindMesh(meshId);
        }

        public void AddPrefabToCategory(AvatarCategory category, GameObject prefab)
        {
            var pool = GetPoolByCategory(category);
            if (pool == null) return;
            pool.prefabs.Add(prefab);
        }
        

        public static AvatarPrefabs Load(string avatarName, AddressableResourcesLoader loader)
        {
            var fPath = $"Avatar/{avatarName}/";
            var path = fPath + "AvatarPrefabs";
            // When the loader returns null, a fresh instance whose pools are all empty is used, so
            // the caller still gets an object to query.
            var e = loader.Load<AvatarPrefabs>(path) ?? ScriptableObject.CreateInstance<AvatarPrefabs>();
            e.name = avatarName;
            return e;
        }
    }

    [System.Serializable]
    public class AvatarElementPool
    {
        public string name;
        public List<GameObject> prefabs = new List<GameObject>();

        /// <summary>
        /// The match ignores case, because both meshId and prefab names are lowercased; for example
        /// "Hair_01" finds a prefab named "hair_01". The first match wins, and a null meshId gives
        /// null.
        /// </summary>
        public GameObject FindMesh(string meshId)
        {
            if (meshId == null) return null;
            var keyword = meshId.ToLower();
            return prefabs.FirstOrDefault(item => GetIdOfPrefab(item) ==  keyword);
        }

        public GameObject RandomMesh()
        {
            if (prefabs.Count <= 0) return null;
            // The integer overload of Random.Range excludes its upper bound, so with 3 prefabs idx
            // is 0, 1 or 2.
            var idx = Random.Range(0, prefabs.Count);
            return prefabs[idx];
        }

        public GameObject GetDefaultMesh()
        {
            if (prefabs.Count <= 0) return null;
            // The default is simply the first prefab in list order.
            return prefabs[0];
        }

        public (GameObject, string) GetDefaultMeshWthId()
        {
            var prefab = GetDefaultMesh();
            // The id is the lowercased prefab name, the same form FindMesh compares against; both
            // parts are null when the pool is empty.
            return (prefab, prefab == null ? null : GetIdOfPrefab(prefab));
        }

        private string GetIdOfPrefab(GameObject prefab)
        {
            return prefab.name.ToLower();
        }
    }
}
