/*
 * Maps grid coordinates to world positions and back on a flat board: grid x follows world x, grid
 * y follows negative world z, one cell per MapUnitSize. Also reduces a grid offset to one unit
 * step.
 */
using System;
using UnityEngine;

namespace Components.Game.MatchThree.View.Config
{
    [Serializable]
    public class LevelMapViewConfig
    {
        public float MapUnitSize = 10;
        
        /// <summary>
        /// Example with MapUnitSize 10: (2, 3) gives (20, 0, -30).
        /// </summary>
        public Vector3 Get3DPositionFrom2DCoordinate(Vector2 coordinate)
        {
            return new Vector3(coordinate.x, 0, -coordinate.y) * MapUnitSize;
        }

        public Vector2Int GetFloor2DCoordinate(Vector3 worldVector)
        {
            return new Vector2Int(GetCoordinateFromWorld(worldVector.x), GetCoordinateFromWorld(-worldVector.z));
        }

        /// <summary>
        /// Rounds toward zero, so anything under one unit either way is 0. Example with MapUnitSize
        /// 10: 15 gives 1, -7 gives 0, -13 gives -1.
        /// </summary>
        private int GetCoordinateFromWorld(float worldLength)
        {
            float coordinate = worldLength / MapUnitSize;

            if (coordinate > 0)
            {
                return Mathf.FloorToInt(coordinate);
            }
            
            return Mathf.CeilToInt(coordinate);
        }

        /// <summary>
        /// The larger axis wins and ties go horizontal: (2, -2) gives right, (-1, -3) gives down.
        /// </summary>
        public static Vector2Int GetDirection(Vector2Int coordinate)
        {
            if (coordinate == Vector2Int.zero)
                return coordinate;
            
            if (Mathf.Abs(coordinate.x) >= Mathf.Abs(coordinate.y))
            {
                if (coordinate.x <= 0)
                {
                    return Vector2Int.left;
                }
                return Vector2Int.right;
            }
            
            if (coordinate.y <= 0)
            {
                return Vector2Int.down;
            }
            return Vector2Int.up;
        }
    }
}
