/*
 * Keeps an AudioSource placed relative to an assigned AudioListener. The source sits on the
 * listener for the middle of its clip and moves out along x, up to maxDistance, during the first
 * fadeInDuration and last fadeOutDuration seconds of playback. Awake caches the AudioSource, and
 * the listener must be set in the inspector.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.AudioTool
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioFadeLoop : MonoBehaviour
    {
        [SerializeField] private float fadeInDuration = 0.5f, fadeOutDuration = 0.5f;
        [SerializeField] private float maxDistance = 500;
        [SerializeField] private AudioListener _audioListener;
        private AudioSource _audioSource;

        private void Awake()
        {
            _audioSource = GetComponent<AudioSource>();
        }

        private void Update()
        {
            if (_audioSource.time < fadeInDuration)
            {
                // At time 0.25 with fadeInDuration 0.5, this gives (0.5 - 0.25) / 0.5 = 0.5, so
                // the source sits 250 units from the listener.
                SetNomalDistance((fadeInDuration - _audioSource.time) / fadeInDuration);
            }
            else if (_audioSource.time > _audioSource.clip.length - fadeOutDuration)
            {
                // This mirrors the fade-in: the value rises from 0 to 1 over the last
                // fadeOutDuration seconds, and it needs a non-null clip.
                SetNomalDistance((_audioSource.time - _audioSource.clip.length + fadeOutDuration) / fadeOutDuration);
            }
            else
            {
                SetNomalDistance(0);
            }
        }

        private void SetNomalDistance(float normalDistance)
        {
            transform.position = _audioListener.transform.position +
                                 new Vector3(normalDistance * maxDistance, 0);
        }
    }
}
