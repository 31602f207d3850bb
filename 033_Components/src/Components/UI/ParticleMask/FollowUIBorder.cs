/*
 * Keeps this object centered on a target RectTransform's world rectangle, shifted by an offset and
 * scaled to the target's rect size, in edit mode as well.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.UI.ParticleMask
{
    [ExecuteInEditMode, DisallowMultipleComponent, AddComponentMenu("Particle/Mask In UI")]
    public class FollowUIBorder : MonoBehaviour
    {

        [SerializeField] private RectTransform target;

        [SerializeField] private Vector3 offset;

        private void LateUpdate()
        {
            // Position and scale are only recomputed on frames where the target's transform is
            // flagged as changed.
            if (target != null && target.hasChanged)
            {
                var worldRect = GetRectInWorld(target);
                transform.position = new Vector3(worldRect.center.x, worldRect.center.y, target.position.z) + offset;
                // rect.size is a Vector2, so the converted scale has a z of 0.
                transform.localScale = target.rect.size;
            }
        }

        /// <summary>
        /// Reused buffer, so that GetWorldCorners does not allocate a new array on each call.
        /// </summary>
        private Vector3[] worldCorners = new Vector3[4];

        private Rect GetRectInWorld(RectTransform rt)
        {
            // Corner 0 is bottom-left and corner 2 is top-right, so together they give the
            // rectangle's origin and its size.
            rt.GetWorldCorners(worldCorners);
            return new Rect(
                worldCorners[0].x,
                worldCorners[0].y,
                worldCorners[2].x - worldCorners[0].x,
                worldCorners[2].y - worldCorners[0].y);
        }
    }
}
