/*
 * Event that AudioPlayerHub routes to Stop, which also clears the source's clip and loop flag.
 */
namespace Components.Audio
{
    /// <summary>
    /// 停止播放
    /// </summary>
    public class AudioSourceStopEvent
    {
        public AudioSourceType AudioSourceType;

        public AudioSourceStopEvent(AudioSourceType audioSourceType)
        {
            this.AudioSourceType = audioSourceType;
        }
    }
}
