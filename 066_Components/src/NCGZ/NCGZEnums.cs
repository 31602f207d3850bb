/*
 * Card-game enums for card types, card aliases, room color themes and finishing grades.
 */
namespace NCGZ
{
    public enum CardType
    {
        Single = 0,
        Double = 1,
        Triple = 2,
        /// <summary>
        /// Boom is 4 and 3 is skipped, so CardType values are not contiguous.
        /// </summary>
        Boom = 4,
    }

    public enum CardsAlias
    {
        Null = 0,
        Single = 1,
        Pair = 2,
        Triple = 3,
        Boomb = 4,
        Dun = 5,
    }

    public enum RoomColor
    {
        Classical = 0,
        Mysterious = 1,
        Comfort = 2,
        Quiet = 3,
    }

    public enum WinGrade
    {
        /// <summary>
        /// int.MinValue keeps Invalid apart from the grades 0 to 4. Note that a default WinGrade is
        /// First, not Invalid.
        /// </summary>
        Invalid = int.MinValue,
        First = 0,
        Second = 1,
        Third = 2,
        Fourth = 3,
        Last = 4,
    }
}
