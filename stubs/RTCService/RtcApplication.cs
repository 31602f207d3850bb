// Stand-in for the RTCService voice-room component (RtcApplication): token, engine, room, mute and volume calls with their events; this host has no voice engine or microphone, so only this player is ever in a room and microphone permission is never granted.
using System;
using UnityEngine;

namespace RTCService
{
    public class RtcApplication : MonoBehaviour
    {
        public class RtcToken
        {
            public string AppId;
            public string RoomId;
            public string Token;
            public long Uid;
        }

        public event Action<uint> OnJoin;
        public event Action<uint> OnLeave;
        public event Action<uint[][]> OnAudioVolume;
        public event Action<uint, bool> OnMute;
        public event Action RefreshToken;

        private RtcToken _token;
        private string _appId;
        private bool _joined;
        private bool _localMuted;
        private bool _publishing = true;
        private int _playbackVolume = 100;
        private int _recordingVolume = 100;
        private bool _speakerphone;

        public void RefreshRtcToken(RtcToken token) => _token = token;

        public void InitRtcEngine(string appId) => _appId = appId;

        public void RenewToken(string token)
        {
            if (_token != null) _token.Token = token;
        }

        public void JoinRoom()
        {
            if (_appId == null || _token == null || _joined) return;
            _joined = true;
            OnJoin?.Invoke(0);
        }

        public void LeaveRoom()
        {
            if (!_joined) return;
            _joined = false;
            OnLeave?.Invoke(0);
        }

        public bool HasMicrophonePermission() => false;

        public void RequestPermission(Action<bool> callback = null) => callback?.Invoke(false);

        public void PublishAudio(bool publish) => _publishing = publish;

        public bool MuteAudioStream(bool mute, bool local)
        {
            if (!_joined) return false;
            if (local)
            {
                _localMuted = mute;
                OnMute?.Invoke(0, mute);
            }
            return true;
        }

        public bool AdjustUserPlaybackSignalVolume(uint uid, int volume) => _joined && uid == 0;

        public void AdjustPlaybackSignalVolume(int volume) => _playbackVolume = volume;

        public void AdjustRecordingSignalVolume(int volume) => _recordingVolume = volume;

        public void EnableSpeakerphone(bool enabled) => _speakerphone = enabled;
    }
}
