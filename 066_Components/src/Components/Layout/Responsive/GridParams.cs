/*
 * Serializable value types that describe a grid. GridDimensions holds column and row counts, and
 * its flexible value is a marker that ResponsiveGrid checks to decide when to derive counts from
 * the available space. CellRange holds a card's starting cell and its span in cells.
 */
using System;
using UnityEngine;

namespace Components.Layout.Responsive
{
    [Serializable]
    public struct GridDimensions
    {
        public int rows;
        public int columns;

        public int Area => columns * rows;

        /// <summary>
        /// A marker value that is only compared for equality and never used as a real size.
        /// </summary>
        public static readonly GridDimensions flexible = new GridDimensions(-10086, -10086);

        /// <summary>
        /// Takes columns first, then rows. For example, new GridDimensions(8, 3) is 8 columns by 3
        /// rows, and ToString prints "(8×3)".
        /// </summary>
        public GridDimensions(int columnCount, int rowCount)
        {
            rows = rowCount;
            columns = columnCount;
        }

        public static bool operator ==(GridDimensions a, GridDimensions b)
        {
            return a.rows == b.rows && a.columns == b.columns;
        }

        public static bool operator !=(GridDimensions a, GridDimensions b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is GridDimensions))
            {
                return false;
            }
            GridDimensions b = (GridDimensions)obj;
            return this == b;
        }

        public override int GetHashCode()
        {
            // Equal dimensions always give equal hashes, which keeps this consistent with the ==
            // operator.
            return rows * 10000 + columns;
        }

        public override string ToString()
        {
            return $"({columns}×{rows})";
        }
    }

    [Serializable]
    public struct CellRange
    {
        public int startX;
        public int startY;
        public int width;
        public int height;

        public CellRange(int x, int y, int colSpan, int rowSpan)
        {
            startX = x;
            startY = y;
            width = colSpan;
            height = rowSpan;
        }

        public int Area => width * height;

        public override string ToString()
        {
            return $"{startX}, {startY}, {width}, {height}";
        }

    }
}
