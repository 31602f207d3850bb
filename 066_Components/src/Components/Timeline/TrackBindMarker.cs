/*
 * A marker placed on a timeline track that tells TimelineBinder what to bind the track to;
 * GameObjectId is read only for the ByGameObjectId target.
 */
using UnityEngine;
using UnityEngine.Timeline;

namespace Components.Timeline
{
    [System.Serializable]
    public class TrackBindMarker : Marker
    {
        public TrackBindTarget target;
        public string GameObjectId;
    }
}
