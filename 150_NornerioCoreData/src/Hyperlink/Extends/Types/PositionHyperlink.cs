/*
 * Holds where an effect shows, as a PositionType and a seat index; the constructor sets Type to
 * Position.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 位置超链接：特效、动效在哪里显示
    /// </summary>
    [Serializable]
    public class PositionHyperlink : AHyperlink
    {
        /// <summary>
        /// No member has a CommField key, so values are matched by member name, ignoring case; with
        /// no UnknownField member, an unrecognised value fails the read.
        /// </summary>
        public enum PositionType
        {
            None,
            Plane,
            DesktopPosition,
            BothSidesOfRole,
            Rock,
        }

        [CommField("position/type")]
        public PositionType PosType;

        [CommField("seat/index")]
        public long SeatIndex;

        public PositionHyperlink()
        {
            Type = HyperlinkType.Position;
        }
    }
}
