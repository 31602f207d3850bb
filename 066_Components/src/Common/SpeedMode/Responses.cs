/*
 * Parses incoming speed mode messages, and each struct is tied to its CommHeader tag. Parse skips
 * index 0 and reads the payload from index 1 onward, mirroring how the requests place their header
 * first.
 */
using System.Collections.Generic;
using GameBase;

namespace Common.SpeedMode
{
    public class Responses
    {
        [EventQueueMessage(Channel = "game.speedmode")]
        [CommHeader("<s_CtrlSpeedMode_Support>")]
        public struct SpeedModeSupport : IResponse
        {
            public bool isSupported;

            public void Parse(List<string> strList, long ticks)
            {
                // Only the first payload entry is read; anything after it is ignored.
                isSupported = SysImport.strToBool(strList[1]);
            }
        }

        [EventQueueMessage(Channel = "game.speedmode")]
        [CommHeader("<s_CtrlSpeedMode_Fields>")]
        public struct SpeedModeFields : IResponse
        {
            public List<SpeedModeFieldInfo> fields;

            public void Parse(List<string> strList, long ticks)
            {
                fields = new List<SpeedModeFieldInfo>();

                // Each entry after the first is one field written as "level;multiple". For
                // example, "2;50" gives level 2 with multiple 50, and extra ';'-separated parts
                // are ignored.
                for (int i = 1; i < strList.Count; i++)
                {
                    var p = strList[i].Split(';');
                    // An entry with fewer than two parts is logged and skipped, and the rest of
                    // the list is still read. A non-numeric part makes uint.Parse or ulong.Parse
                    // throw.
                    if (p.Length < 2)
                    {
                        DebugWrapper.LogError("Speed mode field data error: " + strList[i]);
                        continue;
                    }
                    fields.Add(new SpeedModeFieldInfo()
                    {
                        level = uint.Parse(p[0]),
                        multiple = ulong.Parse(p[1]),
                    });
                }
            }
        }

        [EventQueueMessage(Channel = "game.speedmode")]
        [CommHeader("<s_CtrlSpeedMode_EnterField>")]
        public struct SpeedModeEnter : IResponse
        {
            public uint level;

            public void Parse(List<string> strList, long ticks)
            {
                // Level of the field the server entered; the controller resolves it against its
                // known field list.
                level = uint.Parse(strList[1]);
            }
        }
    }
}
