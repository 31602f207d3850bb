/*
 * Plain message pairing an audio group with whether it is on; both fields are public and mutable.
 */
namespace Components.Audio
{
    public class AudioGroupOnData
    {
        public AudioGroupType AudioGroupType;
        public bool IsOn;

        public AudioGroupOnData(AudioGroupType audioGroupType, bool isOn)
        {
            AudioGroupType = audioGroupType;
            IsOn = isOn;
        }
    }
}
