/*
 * On Awake, goes through the director's timeline output tracks and binds each one from the first
 * TrackBindMarker found on it. Audio targets bind to an app audio source, and the track is muted
 * and left unbound when its audio group cannot play. A ByGameObjectId target binds to a
 * TransformArray on a GameObject looked up by id, and MainCamera binds to the main camera's
 * CinemachineBrain. Tracks without a marker are left as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Object = UnityEngine.Object;

namespace Components.Timeline
{
    using Cam;
    using Audio;
    using EntityHub;

    public class TimelineBinder : MonoBehaviour
    {
        /// <summary>
        /// Each audio target maps to the source it binds to and the group whose play permission
        /// decides whether the track is muted.
        /// </summary>
        static readonly Dictionary<TrackBindTarget, (AudioSourceType, AudioGroupType)> AudioBindings = new()
        {
            { TrackBindTarget.AudioSourceSound, (AudioSourceType.Sound, AudioGroupType.Sound) },
            { TrackBindTarget.AudioSourceBGM, (AudioSourceType.BGM, AudioGroupType.BGM) },
            { TrackBindTarget.AudioSourcePlayer, (AudioSourceType.Player, AudioGroupType.Sound) },
            { TrackBindTarget.AudioSourceAuditionMusic, (AudioSourceType.AuditionMusic, AudioGroupType.BGM) },
            { TrackBindTarget.AudioSourceAuditionSound, (AudioSourceType.AuditionSound, AudioGroupType.Sound) },
            { TrackBindTarget.AudioSourceSoundFlow, (AudioSourceType.SoundFlow, AudioGroupType.Sound) },
            { TrackBindTarget.AudioSourceEmotionBGM, (AudioSourceType.EmotionBGM, AudioGroupType.BGM) },
            { TrackBindTarget.AudioSourceCountdown, (AudioSourceType.Countdown, AudioGroupType.Sound) },
        };
        
        void Awake()
        {
            var director = GetComponent<PlayableDirector>();
            // Requires a PlayableDirector on the same GameObject that holds a TimelineAsset.
            foreach (var outputTrack in (director.playableAsset as TimelineAsset).GetOutputTracks())
            {
                // Only the first bind marker on a track is used; any others are ignored.
                var bindMarker = outputTrack.GetMarkers().OfType<TrackBindMarker>().FirstOrDefault();
                if (bindMarker == null) continue;
                
                Object trackBinding = default;
                if (AudioBindings.TryGetValue(bindMarker.target, out (AudioSourceType sourceType, AudioGroupType groupType) v))
                {
                    var play = App.audioPlayer.CanPlay(v.groupType);
                    // The mute flag is set whether or not the group can play, so a track muted on
                    // an earlier run is unmuted once its group is allowed.
                    outputTrack.muted = !play;
                    if (!play) continue;
                    
                    trackBinding = App.audioPlayer.GetAudioSource(v.sourceType);
                }
                else
                {
                    switch (bindMarker.target)
                    {
                        case TrackBindTarget.ByGameObjectId:
                            if (GameObjectIdTag.TryGet(bindMarker.GameObjectId, out var go)) 
                                trackBinding = go.GetComponent<Nornerio.PlayableExtend.TransformArray>();
                            break;
                        case TrackBindTarget.MainCamera:
                            trackBinding = CameraManager.main.GetComponent<CinemachineBrain>();
                            break;
                        default:
                            // A target with no case here throws, which ends Awake and leaves the
                            // remaining tracks unbound.
                            throw new ArgumentOutOfRangeException();
                    }
                }

                // A failed lookup only logs an error and leaves the track's existing binding
                // untouched.
                if (trackBinding == null)
                {
                    Debug.LogError($"Nothing to bind timeline track. {bindMarker.target} {bindMarker.GameObjectId}");
                }
                else
                {
                    director.SetGenericBinding(outputTrack, trackBinding);
                }
            }
        }
    }
}
