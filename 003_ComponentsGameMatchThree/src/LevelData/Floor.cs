/*
 * Serializable board cell pairing a grid coordinate with a background type.
 */
using System;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData
{
    [Serializable]
    public class Floor
    {
        public Vector2Int Coordinate;
        public BackgroundType BackgroundType;
    }
}
