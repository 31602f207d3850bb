/*
 * Immutable request to switch one audio group on or off, carrying the group and the requested
 * state.
 */
namespace Components.Audio
{
    public class ClickAudioGroupOnEvent
    {
        public readonly AudioGroupType AudioGroupType;
        public readonly bool IsReqOn;

        public ClickAudioGroupOnEvent(AudioGroupType audioGroupType, bool isReqOn)
        {
            AudioGroupType = audioGroupType;
            IsReqOn = isReqOn;
        }
    }

}
