/*
 * Message naming which audio source type should pause; it carries only that type.
 */
namespace Components.Audio
{
    public class AudioPauseEvent
    {
        public AudioSourceType AudioSourceType;

        public AudioPauseEvent(AudioSourceType audioSourceType)
        {
            AudioSourceType = audioSourceType;
        }
    }
}
