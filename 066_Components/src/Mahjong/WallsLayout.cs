/*
 * Serializable wall-tile scale plus a Vector4 of margins for the four walls, ordered top, bottom,
 * left, right per its label.
 */
using System;
using Components.EditorExtension;
using UnityEngine;

namespace Mahjong
{
    [Serializable]
    public class WallsLayout
    {
        [ShowAs("牌墙的牌缩放")]
        public float tileScale;
        [ShowAs("4面牌墙的间隔（偏移），顺序是上下左右")]
        public Vector4 sideMargin;
    }
}
