/*
 * Groups that audio sources belong to for on/off and volume control.
 */
namespace Components.Audio
{
    public enum AudioGroupType
    {
        Sound,
        BGM,
        Master,
        Rtc,
    }
}
