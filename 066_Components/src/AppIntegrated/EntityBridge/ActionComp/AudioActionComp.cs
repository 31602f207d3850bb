/*
 * Plays a given clip once on the app audio player as a sound; null clips are ignored.
 */
using UnityEngine;
using Components.Audio;

namespace AppIntegrated.EntityBridge.ActionComp
{
	public class AudioActionComp : MonoBehaviour
	{
		public void PlayOneShot(AudioClip audioClip)
		{
			if (audioClip != null)
			{
				Components.App.audioPlayer.PlayOneShot(audioClip, AudioSourceType.Sound);
			}
		}
	}
}
