/*
 * Holds one saved game record. Its fields are bound to communication keys through CommField
 * attributes, and computed properties derive the replay bytes, the like state, the like count and
 * a save time. IsValid only requires a non-empty id.
 */
using Nornerio.CoreData.Pattern;
using System;
using System.Linq;

namespace Home
{
    public class RecordData
    {
        /// <summary>
        /// Contains the key of every field here except "video/data", so requesting these keys
        /// fetches a record header without its replay payload.
        /// </summary>
        public static readonly string[] allHeaderHeys =
        {
            "record/id", "game/id", "game/pos", "record/type",
            "record/create-time",
            "record/label-count", "record/labels",
            "game/type", "game/server", "server/bet", "server/type", "game/sub-index",
            "game/styles", "game/wuxing", "game/score",
            "game/player",
            "game/begin-time", "game/finish-time"
        };

        [CommField("record/id")]
        public string id;

        [CommField("game/id")]
        public string gameId;

        [CommField("game/pos")]
        public int gamePos;

        [CommField("record/type")] public RecordDataType recordType;

        [CommField("record/create-time")] public Int64 createTimeEpoch;

        [CommField("record/label-count")] public RecordLabelCount LabelCount;
        [CommField("record/labels")] public String[] Labels;

        [CommField("video/data")]
        public string _videoData;

        [CommField("game/type")]
        public string _gameType;

        /// <summary>
        /// Drops the first 10 characters of _gameType, uppercases the rest and adds the prefix
        /// "3D". A value shorter than 10 characters makes Substring throw. For example, 14
        /// characters ending in "abcd" give "3DABCD".
        /// </summary>
        public string GameSign {
            get
            {
                return $"3D{_gameType.Substring(10, _gameType.Length - 10).ToUpper()}";
            }
        }

        [CommField("game/server")]
        public string gameServer;

        [CommField("server/bet")]
        public long bet;

        [CommField("server/type", ServerType.Unknown)]
        public ServerType serverType;

        [CommField("game/sub-index")]
        public int subGameIndex;

        [CommField("game/styles")]
        public RecordStyle[] styles;

        [CommField("game/wuxing")]
        public long wuxing;

        [CommField("game/score")]
        public long score;

        [CommField("game/player")]
        public string player;

        [CommField("game/begin-time")]
        public long beginTimeEpoch;

        [CommField("game/finish-time")]
        public long finishTimeEpoch;

        /// <summary>
        /// Decodes again on every access and returns a new array each time. A null or malformed
        /// payload makes Convert throw.
        /// </summary>
        public byte[] data => Convert.FromBase64String(_videoData);

        /// <summary>
        /// True only when the labels include the star label.
        /// </summary>
        public bool i_like_it => Labels != null && Labels.Contains("label.type/star");

        /// <summary>
        /// A missing count reads as 0; the Star value is cast to int.
        /// </summary>
        public int like_count => LabelCount == null ? 0 : (int)LabelCount.Star;

        /// <summary>
        /// Falls back to the finish time when the create time is zero or negative.
        /// </summary>
        public long SaveTime => createTimeEpoch <= 0 ? finishTimeEpoch : createTimeEpoch;

        public override string ToString()
        {
            return $"Record-> ID:{id}, LikeCount:{like_count}, I Like? {i_like_it}";
        }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(id);
        }
    }
}
