/*
 * Maps each RankBoardAppearance value to a background material through an asset-editable list;
 * GetAppearance returns the first entry whose value matches, or null when none does.
 */
using System.Linq;
using UnityEngine;

namespace Components.RankBoard
{
    [CreateAssetMenu(menuName = "NORNERIO/赛事条目外观配置", fileName = "RankBoardAppearanceConfig")]
    public class RankBoardAppearanceConfig : ScriptableObject
    {
        [System.Serializable]
        public class Appearance
        {
            public RankBoardAppearance appr;
            public Material bgMaterial;
        }
        public Appearance[] appearances;

        public Appearance GetAppearance(RankBoardAppearance appr)
        {
            return appearances.FirstOrDefault(x => x.appr == appr);
        }
    }
}
