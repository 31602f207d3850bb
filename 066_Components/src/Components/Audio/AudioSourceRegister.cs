/*
 * Awake registers this object's AudioSource with App.audioPlayer, and OnDestroy unregisters it.
 * Both calls use the same source type and the cached source, so they match.
 */
using Components.Audio;
using UnityEngine;
using UnityEngine.Audio;

namespace Components.Audio
{
	public class AudioSourceRegister : MonoBehaviour
	{
		public Components.Audio.AudioGroupType audioGroupType;

		public Components.Audio.AudioSourceType audioSourceType; 

		private AudioSource _audioSource;

		// Use this for initialization
		void Awake()
		{
			_audioSource = GetComponent<AudioSource>();
			App.audioPlayer.Register(audioSourceType, _audioSource, audioGroupType);
		}

		void OnDestroy()
		{
			App.audioPlayer.Unregister(audioSourceType, _audioSource);
		}
	}
}
