/*
 * Asset holding one colour and one sprite per RankType for direct event messages; each array slot
 * is labelled with a RankType name.
 */
using System;
using UnityEngine;

namespace Components.RankBoard
{
    [CreateAssetMenu(menuName = "NORNERIO/赛事直送消息显示样式配置", fileName = "RankTypeAppearanceConfig")]
    public class RankTypeAppearanceConfig : ScriptableObject
    {
        [Serializable]
        public class Appearance
        {
            [ArrayLabel(typeof(RankType))]
            public Color[] rankColors;

            [ArrayLabel(typeof(RankType))]
            public Sprite[] rankSprites;
        }

        public Appearance DirectEvent3D;
    }
}
