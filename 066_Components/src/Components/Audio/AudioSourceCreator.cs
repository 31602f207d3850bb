/*
 * For each entry in audioSourceTypes, Awake creates a child GameObject holding an AudioSource and
 * registers it with App.audioPlayer under the entry's source and group type. The pairs are kept so
 * OnDestroy can unregister exactly the sources that were registered.
 */
using UnityEngine;
using System.Collections.Generic;
using Components.Audio;
using System;
using UnityEngine.Audio;

namespace Components.Audio
{
	public class AudioSourceCreator : MonoBehaviour {
		[Serializable]
		public class AudioSourceTypePair
		{
			public AudioSourceType sourceType;
			
			public AudioGroupType groupType;
		}

		[SerializeField]
		AudioSourceTypePair[] audioSourceTypes;

		/// <summary>
		/// Because it is nested, this class hides the namespace-level AudioSourcePair inside
		/// AudioSourceCreator; it ties a config entry to the source created for it.
		/// </summary>
		class AudioSourcePair {
			public AudioSourceTypePair Pair;
			public AudioSource Source;
		}	

		List<AudioSourcePair> _audioSourcePairs;

		void Awake() {

			_audioSourcePairs = new List<AudioSourcePair>();
			audioSourceTypes.ForEach((a)=> {
				_audioSourcePairs.Add(CreateAudioSource(a));
			});
		}

		void OnDestroy() {
			_audioSourcePairs.ForEach( (ap)=> {
				App.audioPlayer.Unregister(ap.Pair.sourceType, ap.Source);
			});
		}

		AudioSourcePair CreateAudioSource(AudioSourceTypePair pair) {

			// The name comes from the enum member, e.g. AudioSourceType.Sound gives
			// "AudioSourceSound".
			var go = new GameObject("AudioSource"+ pair.sourceType.ToString(), 
				new Type[] { typeof(AudioSource)}
			);
			go.transform.SetParent(transform);
			var source = go.GetComponent<AudioSource>(); 

			App.audioPlayer.Register(pair.sourceType, source, pair.groupType);
			return new AudioSourcePair { Source = source, Pair = pair };

		}
	}
}
