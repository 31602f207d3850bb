/*
 * Serializable pair of scale factors for discarded tiles: one for tiles resting on the table, one
 * for the tile being played.
 */
using System;
using Components.EditorExtension;

namespace Mahjong
{
    [Serializable]
    public class DiscardAreaLayout
    {
        [ShowAs("桌面牌缩放")]
        public float scale;
        [ShowAs("正在打出的牌的缩放")]
        public float dropingScale;
    }
}
