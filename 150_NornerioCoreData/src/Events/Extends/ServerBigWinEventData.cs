/*
 * Extends ServerEventData with two long values for a big-win event, tagged event/money and
 * event/score.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends {
    public class ServerBigWinEventData : ServerEventData {
        [CommField("event/money")]
        public long winMoney { get; set; }
        
        [CommField("event/score")]
        public long winScore { get; set; }
    }
}
