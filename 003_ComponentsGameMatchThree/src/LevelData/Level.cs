/*
 * Serializable level definition pairing a board layout with its rule settings.
 */
using System;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData
{
    [Serializable]
    public class Level
    {
        public LevelMap LevelMap;
        public LevelRule LevelRule;
    }
}
