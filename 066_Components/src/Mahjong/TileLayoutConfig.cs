/*
 * Asset that holds preset table layouts, each pairing a size with hand, discard-area and wall
 * settings, and looks them up by size.
 */
using System;
using System.Linq;
using Components.ViewPort;
using UnityEngine;

namespace Mahjong
{
    [CreateAssetMenu(fileName = "麻将布局参数配置", menuName = "NORNERIO/麻将布局参数配置", order = 0)]
    public class TileLayoutConfig:ScriptableObject
    {
        [Serializable]
        public class LayoutSetting
        {
            public TileLayoutSize size;
            public HandLayout[] handLayouts;
            public DiscardAreaLayout discardLayout;
            public WallsLayout wallsLayout;
        }

        [SerializeField] private LayoutSetting[] PresetLayouts;

        public LayoutSetting Get(TileLayoutSize size)
        {
            // Returns the first preset with that size, so later duplicates are never used; with no
            // match it returns null, which TileLayoutUpdater logs as an error.
            return PresetLayouts.FirstOrDefault(l => l.size == size);
        }
    }
}
