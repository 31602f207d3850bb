/*
 * Builds outgoing speed mode messages as string lists whose first element is a header tag,
 * followed by the payload fields. The controller sends the lists through SendCommData.
 */
using System.Collections.Generic;
using GameBase;

namespace Common.SpeedMode
{
    public class Requests
    {
        [EventQueueMessage(Channel = "game.speedmode")]
        public struct CheckSpeedModeSupport
        {
            /// <summary>
            /// Sent as the only payload entry, right after the header.
            /// </summary>
            const string VERSION = "1.0.0";

            public List<string> Pack()
            {
                var packed = new List<string>
                             {
                                     "<c_CtrlSpeedMode_Support>",
                                     VERSION,
                             };
                return packed;
            }
        }

        [EventQueueMessage(Channel = "game.speedmode")]
        public struct SpeedModeQueue
        {
            public bool isQueue;
            public uint level;

            /// <summary>
            /// The field order is fixed: header, then the queue flag converted by
            /// SysImport.boolToStr, then the level as decimal text. The controller sends true to
            /// join the level's queue and false to leave it.
            /// </summary>
            public List<string> Pack()
            {
                var packed = new List<string>
                             {
                                     "<ch_CtrlSpeedMode_Queue>",
                                     SysImport.boolToStr(isQueue),
                                     level.ToString(),
                             };

                return packed;
            }
        }
    }
}
