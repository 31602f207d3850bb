/*
 * Describes a texture atlas split into rowCount × colCount cells. It maps a value through indexMap
 * to a cell and returns (scaleU, scaleV, offsetU, offsetV) for a tiling/offset shader property,
 * with cell 0 at UV origin.
 */
using UnityEngine;

namespace Components.Card
{
    [CreateAssetMenu(fileName = "GridTextureConfig", menuName = "NORNERIO/GridTextureConfig")]
    public class GridTextureConfig : ScriptableObject
    {
        public int rowCount;
        public int colCount;
        public int[] indexMap;

        public int Index(int value)
        {
            return indexMap[value];
        }
    }

    public static class GridTexConfigExtensions
    {
        private static (float, float) GetScale(this GridTextureConfig gridTextureConfig)
        {
            var scaleU = 1 / (float)gridTextureConfig.colCount;
            var scaleV = 1 / (float)gridTextureConfig.rowCount;
            return (scaleU, scaleV);
        }

        private static (int, int) GetPos(this GridTextureConfig gridTextureConfig, int index)
        {
            var row = index / gridTextureConfig.colCount;
            var col = index % gridTextureConfig.colCount;
            return (row, col);
        }

        /// <summary>
        /// Example with colCount 4, rowCount 2 and indexMap[value] = 5: row 1, column 1. The result
        /// is (0.25, 0.5, 0.25, 0.5).
        /// </summary>
        public static Vector4 GetScaleAndOffset(this GridTextureConfig gridTextureConfig, int value)
        {
            var index = gridTextureConfig.Index(value);
            var (row, col) = GetPos(gridTextureConfig, index);
            var (scaleU, scaleV) = GetScale(gridTextureConfig);
            var multU = col;
            var multV = row;
            return new Vector4(scaleU, scaleV, multU * scaleU, multV * scaleV);
        }
    }
}
