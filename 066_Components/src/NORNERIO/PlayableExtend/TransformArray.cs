using UnityEngine;

namespace Nornerio.PlayableExtend
{
    /// <summary>
    /// The transforms a PlayableTransformsTrack drives together; the track binds to this component.
    /// </summary>
    public class TransformArray : MonoBehaviour
    {
        public Transform[] transforms;
    }
}
