/*
 * Designer-edited asset that maps an effect level to a rank item's look: color, star count, badge
 * sprite and badge material.
 */
using System;
using System.Linq;
using UnityEngine;
using ViewComponents.Data;

namespace Components.RankBoard
{
    [CreateAssetMenu(fileName = "RankBoardItemEffectLevelConfig", menuName = "NORNERIO/赛事条目等级配置")]
    public class RankBoardItemEffectLevelConfig : ScriptableObject
    {
        [Serializable]
        public class LevelConfig
        {
            public IntRange levelRange;
            public Color rankItemColor;
            public int starLevel;
            public Sprite badge;
            public Material badgeMaterial;
        }

        public LevelConfig[] LevelConfigs;

        public LevelConfig GetConfig(long effectLevel)
        {
            // The first entry whose inclusive range holds the level wins. With no match, the first
            // entry is the fallback, and an empty array makes First() throw.
            var r = LevelConfigs.FirstOrDefault(x => effectLevel >= x.levelRange.Min && effectLevel <= x.levelRange.Max);
            if (r == null)
                return LevelConfigs.First();
            return r;
        }
    }
}
