/*
 * Record label and data type enums. Every non-zero member has a CommField attribute with a
 * slash-separated string key, while Unknown = 0 has none.
 */
using Nornerio.CoreData.Pattern;

namespace Home
{
    public enum RecordLabelType
    {
        Unknown = 0,
        [CommField("label.type/upload")]
        Upload = 1,
        [CommField("label.type/share")]
        Share = 2,
        [CommField("label.type/star")]
        Star = 3,
        [CommField("label.type/favorite")]
        Favorite = 4,
    }

    public enum RecordDataType
    {
        Unknown = 0,
        [CommField("record.type/game-video")]
        GameVideo = 1,

        [CommField("record.type/new-game-video")]
        NewGameVideo = 2,
    }
}
