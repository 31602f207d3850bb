/*
 * Timeline signal marker that carries an audio clip and the audio source type to play it on.
 */
using UnityEngine;
using UnityEngine.Timeline;
using Components.Audio;
using Components.Network.Http;
using UnityEngine.Playables;

namespace Components.MainlineTask.script
{
    public class AudioClipSignalEmitter : SignalEmitter
    {
        public AudioClip AudioClip;
        public AudioSourceType AudioSourceType;
    }
}
