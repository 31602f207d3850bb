/*
 * Holds the display settings for an event: duration, delay and expiry as longs, a pipe id, a
 * queueing type, a repeat count, an effect level, a replay flag, show conditions and a style.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events {
    public class ServerEventShowData {
        [CommField("show/duration")]
        public long Duration;
        
        [CommField("show/pipe-id")]
        public string PipeId;
        
        /// <summary>
        /// Unconfigured is passed to CommField alongside the key here, while every other field in
        /// this class passes only a key.
        /// </summary>
        [CommField("show/enqueue-type", EnqueueType.Unconfigured)]
        public EnqueueType EnqueueType;
        
        [CommField("show/times")]
        public long Times;
        
        [CommField("show/effect-level")]
        public long EffectLevel;
        
        [CommField("show/event-replayable")]
        public bool IsReplayable;
        
        [CommField("show/expired-at")]
        public long ExpiredAt;
        
        [CommField("show/conditions")]
        public ServerEventShowCondition[] Conditions;
        
        [CommField("show/delay")]
        public long Delay;
        
        [CommField("show/style")]
        public ServerEventShowStyle Style;
    }
}
