/*
 * Serializable board cell pairing a grid coordinate with a piece type, printable as
 * coordinate_piece and copyable to another coordinate.
 */
using System;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData
{
    [Serializable]
    public class Block
    {
        public Vector2Int Coordinate;
        public PieceType PieceType;

        public Block() {}
        public Block(Vector2Int coordinate, PieceType pieceType)
        {
            Coordinate = coordinate;
            PieceType = pieceType;
        }

        public override string ToString()
        {
            return $"{Coordinate}_{PieceType}";
        }

        /// <summary>
        /// Builds a new Block and leaves this one unchanged, so a caller can keep both the old and
        /// the moved block.
        /// </summary>
        public Block CopyWithNewCoordinate(Vector2Int newCoordinate)
        {
            return new Block()
            {
                Coordinate = newCoordinate,
                PieceType = PieceType
            };
        }
    }
}
