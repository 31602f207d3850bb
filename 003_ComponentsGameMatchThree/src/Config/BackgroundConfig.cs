/*
 * Per-cell floor setting: either a fixed DefinedType, or Chess, which LevelMapCreator resolves
 * into an alternating pattern.
 */
using System;
using Components.Game.MatchThree.LevelData;

namespace Components.Game.MatchThree.Config
{
    public enum BackgroundConfigType
    {
        Defined = 0,
        Chess = 1
    }

    [Serializable]
    public class BackgroundConfig
    {
        public BackgroundConfigType BackgroundConfigType;
        public BackgroundType DefinedType;
    }
}
