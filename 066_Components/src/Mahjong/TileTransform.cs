/*
 * Plain holder pairing a tile with a position, rotation and scale.
 */
using UnityEngine;

namespace Mahjong
{
    public class TileTransform
    {
        public Tile tile;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
    }
}
