using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 实时通讯（语音房间）。Action 取 rtc.action/ready、join、leave、mute、unmute。
    /// </summary>
    public class RealTimeCommunicationHyperlink : AHyperlink {
        [CommField("rtc/room-id")]
        public string RoomId;

        [CommField("rtc/action")]
        public string Action;

        [CommField("rtc/open-mic?")]
        public bool OpenMic;

        [CommField("rtc/participants")]
        public string[] Participants;

        [CommField("rtc/silence?")]
        public bool Silence;

        public RealTimeCommunicationHyperlink() {
            Type = HyperlinkType.RealTimeCommunication;
        }
    }
}
