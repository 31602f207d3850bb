/*
 * Receives Timeline notifications and, for audio clip signal markers, plays the marker's clip once
 * through the app-wide audio player hub on the marker's source type.
 */
using UnityEngine;
using UnityEngine.Playables;
using Components.Audio;
using UniRx;

namespace Components.MainlineTask.script
{
    public class AudioClipSignalReceiver :MonoBehaviour, INotificationReceiver
    {
        AudioPlayerHub PlayerHub { get => App.audioPlayer; }
        public void OnNotify(Playable origin, INotification notification, object context)
        {
            // Other notification types are ignored.
            if (notification is AudioClipSignalEmitter audioClipSignalEmitter)
            {
                PlayerHub.PlayOneShot(audioClipSignalEmitter.AudioClip, audioClipSignalEmitter.AudioSourceType);
            }
        }
    }
}
