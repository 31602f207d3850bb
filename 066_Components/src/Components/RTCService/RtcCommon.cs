/*
 * Holds the shared voice chat playback volume and mute flag, and reports the effective level,
 * which is 0 while muted, to a single handler whenever either one changes.
 */
using System;

namespace Components.RTCService
{
    public static class RtcCommon
    {
        private static float _audioVol;
        private static bool _audioIsMute;
        public static Action<float> OnChangeAudioVol;

        public static float AudioVol
        {
            get => _audioVol;
            set
            {
                _audioVol = value;
                // While muted the handler gets 0, but the stored volume still changes so unmuting
                // restores it.
                OnChangeAudioVol?.Invoke(_audioIsMute ? 0 : value);
            }
        }

        public static bool AudioIsMute
        {
            get => _audioIsMute;
            set
            {
                _audioIsMute = value;
                OnChangeAudioVol?.Invoke(value ? 0 : _audioVol);
            }
        }

        /// <summary>
        /// Settings are shown only while the room view reports the local user as joined.
        /// </summary>
        public static bool ShowSetting => RtcRoomView.Joined;
    }
}
