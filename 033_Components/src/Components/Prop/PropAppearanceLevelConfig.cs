/*
 * Maps an appearance level onto display settings held in a ScriptableObject asset. Each entry
 * covers an inclusive appearance-level range and carries a real level, colors per UI type and
 * effect prefabs. Every lookup goes through GetConfig, which takes the first entry whose range
 * holds the level, so with overlapping ranges the earlier entry wins. When no entry matches, the
 * getters fall back to null or 0.
 */
using System;
using System.Linq;
using UnityEngine;
using ViewComponents.Data;

namespace Components.Prop
{
    [CreateAssetMenu(menuName = "NORNERIO/道具及奖励-等级外观特效配置", fileName = "PropAppearanceEffectConfig")]
    public class PropAppearanceLevelConfig : ScriptableObject
    {
        public enum LevelConfigType
        {
            Package,// 结算奖励
            Store,// 商城
            PropPanel,// 道具详情
            Preview, // 预览
            TaskProgress,// 任务进度
        }

        [Serializable]
        public class LevelConfig
        {
            [Header("实际等级")]
            public int realLevel;
            [Header("appearance/level 区间")]
            public IntRange apprLevelRange;
            [Header("颜色")]
            public ColorConfig[] colorConfigs;
            [Header("特效")]
            public GameObject fxPrefab;
            [Header("任务等级外观")]
            public GameObject taskEffectPrefab;
        }
        [Serializable]
        public class ColorConfig
        {
            [Header("UI类型")]
            public LevelConfigType type;
            [Header("底板颜色")]
            public Color bgColor;
            [Header("外框颜色")]
            public Color frameColor;
        }

        [Header("道具等级展示效果配置")]
        [SerializeField] LevelConfig[] levelConfigs;

        public GameObject GetEffectPrefab(long appearanceLevel)
        {
            LevelConfig cfg = GetConfig(appearanceLevel);
            return cfg == null ? null : cfg.fxPrefab;
        }

        public ColorConfig GetColorConfig(long appearanceLevel, LevelConfigType type)
        {
            LevelConfig cfg = GetConfig(appearanceLevel);
            // Takes the first color entry for the requested UI type; with no such entry the result
            // is null.
            return cfg == null ? null : cfg.colorConfigs.FirstOrDefault(x => x.type == type);
        }

        public int GetRealLevel(long appearanceLevel)
        {
            LevelConfig cfg = GetConfig(appearanceLevel);
            return cfg == null ? 0 : cfg.realLevel;
        }

        public LevelConfig GetConfig(long appearanceLevel)
        {
            return levelConfigs.FirstOrDefault(x => x.apprLevelRange.Min <= appearanceLevel && appearanceLevel <= x.apprLevelRange.Max);
        }

        public bool IsDefaultLevel(long appearanceLevel)
        {
            // Compares the first entry's real level with the matched entry's. A level outside
            // every range yields false, while an empty array makes both sides null and yields
            // true.
            return levelConfigs.FirstOrDefault()?.realLevel == GetConfig(appearanceLevel)?.realLevel;
        }
    }
}
