/*
 * Adds a prop id, an effect level and a message, each under a broadcast/ key, to the ServerEvent
 * fields.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends.Legacy
{
    [System.Serializable]
    public class PropBroadcastEvent : ServerEvent
    {
        [CommField("broadcast/prop-id")]
        public string propId;
        [CommField("broadcast/effect-level")]
        public int effectLevel;
        [CommField("broadcast/msg")]
        public string msg;

        public override string ToString()
        {
            // Appends its own fields to the base text, e.g. "[eventName:e, eventUserName:u,
            // eventAppName:a]-[propId:p, effectLevel:2, msg:hi]".
            return string.Format("{0}-[propId:{1}, effectLevel:{2}, msg:{3}]", base.ToString(), propId, effectLevel, msg);
        }
    }
}
