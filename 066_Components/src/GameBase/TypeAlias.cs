/*
 * Shared delegate for received message strings with a tick timestamp, plus a serializable voice
 * profile.
 */
using System;
using System.Collections.Generic;

namespace GameBase
{
    public delegate void TMessageProc(List<string> strList, long receivedTimeTicks);

    [Serializable]    
    public struct PlayerVoiceInfo
    {
        public TSex sex;
        public TRegion region;
    }
}
