/*
 * Grid layout with four neighbour directions and two axes, where right stands for the horizontal
 * axis and down for the vertical one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData.Rule
{
    /// <summary>
    /// 垂直和水平, 返回的是整个地图的矩阵关系，第一个是向右，第二个是向下
    /// </summary>
    public class HorizonAndVerticleMapLayoutRule : IMapLayoutRule
    {
        public IEnumerable<Vector2Int> GetValidDirections()
        {
            yield return Vector2Int.left;
            yield return Vector2Int.up;
            yield return Vector2Int.right;
            yield return Vector2Int.down;
        }

        public IEnumerable<Vector2Int> GetUniqueDirections()
        {
            yield return Vector2Int.right;
            yield return Vector2Int.down;
        }

        public bool IsSameDirection(Vector2Int a, Vector2Int b)
        {
            // Two directions share an axis when their dot product is nonzero: left·right is -1, so
            // same axis, while up·right is 0.
            return Dot(a, b) != 0;
        }

        private static int Dot(Vector2Int lhs, Vector2Int rhs)
        {
            return lhs.x * rhs.x + lhs.y * rhs.y;
        }
    }
}
