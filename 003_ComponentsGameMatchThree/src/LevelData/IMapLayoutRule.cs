/*
 * Layout rule contract: GetValidDirections and GetUniqueDirections supply direction vectors, and
 * IsSameDirection compares two of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 地图布局规则
    /// </summary>
    public interface IMapLayoutRule
    {
        IEnumerable<Vector2Int> GetValidDirections();
        
        IEnumerable<Vector2Int> GetUniqueDirections();

        bool IsSameDirection(Vector2Int a, Vector2Int b);
    }
}
