/*
 * Plays the configured tags once on the chosen audio source each time the component or its
 * GameObject becomes enabled, including the first activation.
 */
using Components.ResourceDatabase;
using UnityEngine;

namespace Components.Audio
{
    public class AudioEnablePlay:MonoBehaviour
    {
        [SerializeField] private AudioTag[] audioTags;
        [SerializeField] private AudioSourceType sourceType;

        void OnEnable()
        {
            App.AudioManager.PlayOneShot(audioTags, sourceType);
        }
    }
}
