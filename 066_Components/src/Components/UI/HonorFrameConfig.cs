/*
 * Looks up an honor frame prefab by level, mapping the level to one of the config's entry keys.
 */
using UnityEngine;
using Components.Prop.View;

namespace Components.UI
{
    [CreateAssetMenu(menuName = "NORNERIO/荣誉等级边框配置表")]
    public class HonorFrameConfig : GameObjectConfig
    {
        public GameObject GetOrDefault(long level)
        {
            return GetOrDefault(LevelToKey(level));
        }

        public bool TryGetValue(long level, out GameObject value)
        {
            return TryGetValue(LevelToKey(level), out value);
        }

        private string LevelToKey(long level)
        {
            if (level <= 0L) return string.Empty;
            // Levels 1-4 use entry 0, 5-14 entry 1, 15-29 entry 2, and 30 and up the last entry,
            // so level 20 reads cfg[2]. The first three bands need at least three entries.
            if (level < 5L) return cfg[0].key;
            if (level < 15L) return cfg[1].key;
            if (level < 30L) return cfg[2].key;
            return cfg[cfg.Count - 1].key;
        }
    }
}
