/*
 * Contract that exposes a read-only string track id.
 */
using UnityEngine.Playables;

namespace Nornerio.PlayableExtend
{
    public interface IPlayableTrackId {
        string TrackId { get;}
    }
}
