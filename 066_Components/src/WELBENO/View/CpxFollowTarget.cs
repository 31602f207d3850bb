/*
 * Moves an object so it keeps the offset to a target that it had when the target was set, while
 * locked axes hold their current value. SetTarget records the offset, and Update reapplies it each
 * frame until the target is cleared.
 */
using Components.WorldInput;
using UnityEngine;

namespace WELBENO.View
{
    public partial class CpxFollowTarget : MonoBehaviour
    {
        /// <summary>
        /// The default locks Y and Z, so only X follows.
        /// </summary>
        [SerializeField]
        Bool3 lockAxis = new Bool3(false, true, true);
        [SerializeField]
        Transform source;
        Transform target;
        Vector3 distance;

        public void SetTarget(Transform tf)
        {
            target = tf;
            if (target != null)
            {
                if (source == null)
                    source = transform;
                // For example, a target at (3,0,0) and a source at (1,0,0) keep an X offset of 2,
                // so the source stays 2 units behind the target on X.
                distance = target.position - source.position;
            }
        }

        public void SetLockAxis(bool x, bool y, bool z)
        {
            lockAxis = new Bool3(x, y, z);
        }

        void Update()
        {
            if (target != null)
            {
                Vector3 sourcePos = source.position;
                Vector3 pos = new Vector3(
                    lockAxis.x ? sourcePos.x : target.position.x - distance.x,
                    lockAxis.y ? sourcePos.y : target.position.y - distance.y,
                    lockAxis.z ? sourcePos.z : target.position.z - distance.z
                );
                source.position = pos;
            }
        }
    }
}
