/*
 * Extension helpers that filter a director's output tracks with a predicate, bind the first track
 * that matches, and test whether a track carries a given kind of marker.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Components.Timeline
{
    public static class TimelineExt
    {
        /// <summary>
        /// Evaluated lazily; a director whose asset is not a TimelineAsset yields an empty
        /// sequence.
        /// </summary>
        public static IEnumerable<TrackAsset> TracksMatch(this PlayableDirector director,
            System.Func<TrackAsset, bool> predicate)
        {
            if (director.playableAsset is TimelineAsset timeline)
            {
                foreach (var track in timeline.GetOutputTracks())
                {
                    if(predicate(track)) yield return track;
                }
            }
        }

        public static void SetBindingWithFirstMatchTrack(this PlayableDirector director,
            Object value, System.Func<TrackAsset, bool> predicate)
        {
            // When no track matches, nothing is bound and no error is raised.
            var track = director.TracksMatch(predicate).FirstOrDefault();
            if (track != null)
            {
                director.SetGenericBinding(track, value);
            }
        }

        /// <summary>
        /// Markers are first filtered to type T, and the search stops at the first one the
        /// predicate accepts.
        /// </summary>
        public static bool HasMarker<T>(this TrackAsset track, System.Func<T, bool> predicate) where T : IMarker
        {
            foreach (var marker in track.GetMarkers().OfType<T>())
            {
                if (predicate(marker))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
