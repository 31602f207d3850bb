/*
 * Start registers each inspector-configured AudioSourcePair with App.audioPlayer, which happens
 * after Awake; the pairs are never unregistered here. TestPlaySoundFlow plays testSoundFlow once
 * on the Sound source through App.AudioManager.
 */
using Cheers;
using Components;
using Components.Audio;
using Components.ResourceDatabase;
using System;
using UnityEngine;

namespace Components.Audio
{
	public class GlobalAudioSourceManager : MonoBehaviour  {

		[SerializeField]
		AudioSourcePair[] audioSources;

		void Start() {
			audioSources.ForEach((ap) => {
				App.audioPlayer.Register(ap.type, ap.audioSource, ap.groupType);
			});
		}

		[ClickMe]
		public void TestPlaySoundFlow() {
			App.AudioManager.PlayOneShot(testSoundFlow, AudioSourceType.Sound);
		}

		[SerializeField]
		AudioTag testSoundFlow = AudioTag.SoundHonor0;
	}

	[Serializable]
	public class AudioSourcePair {
		public AudioSourceType type;
		public AudioSource audioSource;
		public AudioGroupType groupType;
	}
}
