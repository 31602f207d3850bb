/*
 * Serializable per-seat hand layout values: the seat's wind, base position offset, hand scale,
 * spacing between tile groups, and the offset applied to laid-down tiles.
 */
using System;
using Components.EditorExtension;
using UnityEngine;

namespace Mahjong
{
    [Serializable]
    public class HandLayout
    {
        public WindDirection direction;
        [ShowAs("坐标基准偏移")]
        public Vector3 baseOffset;
        [ShowAs("手牌缩放")]
        public float scale = 1f;
        /// <summary>
        /// Measured in tile widths, so the default 0.15 leaves a gap of 0.15 of one tile's width
        /// between groups.
        /// </summary>
        [ShowAs("不同组之间的间隔比例（麻将牌的宽度为基准）")]
        public float groupMargin = 0.15f;
        [ShowAs("倒下的牌的偏移")]
        public Vector3 laidOffset = new Vector3(0f, 0f, 0.015f);
    }
}
