/*
 * Reports a place on a rank board: the board's id, name and key, the current and previous rank and
 * score, the total number of users and two display switches.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerRankBoardEventData : ServerEventData
    {
        [CommField("rank-id")]
        public string rankId { get; set; }
        [CommField("rank-name")]
        public string rankName { get; set; }
        [CommField("rank-key")]
        public string rankKey { get; set; }
        [CommField("rank")]
        public long rank { get; set; }
        [CommField("last-rank")]
        public long lastRank { get; set; }
        [CommField("score")]
        public long score { get; set; }
        [CommField("last-score")]
        public long lastScore { get; set; }
        [CommField("total-users")]
        public long totalUsers { get; set; }
        [CommField("switch-table-board")]
        public bool switchTableBoard { get; set; }
        /// <summary>
        /// The only key here with a prefix and a trailing question mark; every other key is bare.
        /// </summary>
        [CommField("rank/disable-legacy-ui?")]
        public bool disableLegacyUI { get; set; }
    }
}
