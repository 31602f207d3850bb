namespace Components.Audio
{
    /// <summary>
    /// Each type holds at most one registered source in the hub.
    /// </summary>
    public enum AudioSourceType
    {
        Sound,
        BGM,
        Player,
        AuditionMusic, // 试听音乐
        AuditionSound, // 试听语音
        SoundFlow, // 语音流
        EmotionBGM, // 无掩饰会多层bgm
        Countdown, // 倒计时
    }
}
