using Components.Attributes;
using UnityEngine;
using UnityEngine.EventSystems;
using ViewComponents.Data;

namespace Components
{
    /// <summary>
    /// 缩放调节
    /// </summary>
    public class ScaleAdjuster : MonoBehaviour, IScrollHandler
    {
        [AllowNone]
        public Transform target;

        public FloatRange scaleRange = new FloatRange
        {
            Min = 0.3f,
            Max = 1.6f
        };

        [SerializeField]
        private float scrollSpeed = 1.0f;
        [SerializeField]
        private float gestureSpeed = 1.0f;

        private float scale
        {
            // Writes a uniform scale clamped to scaleRange; reading uses only the x component.
            set => target.localScale = Mathf.Clamp(value, scaleRange.Min, scaleRange.Max) * Vector3.one;
            get => target.localScale.x;
        }

        /// <summary>
        /// The distance from the previous frame with at least two touches; on the first pinch frame
        /// it can still hold an old value, so a frame where a finger begins only stores the distance.
        /// </summary>
        private float oldTwoFingerDistance;
        
        private void Update()
        {
            if (!FeatureConfig.IsMobile) return;
            if (Input.touchCount < 2) return;

            var touchZero = Input.GetTouch(0);
            var touchOne = Input.GetTouch(1);
            
            var twoFingerDistance = (touchZero.position - touchOne.position).magnitude;
            // Only moving fingers change the scale, but the distance is stored every frame so
            // stationary frames do not build up a jump.
            if ((touchZero.phase == TouchPhase.Moved || touchOne.phase == TouchPhase.Moved)
                && touchZero.phase != TouchPhase.Began && touchOne.phase != TouchPhase.Began
                && oldTwoFingerDistance > 0)
            {
                // Example: a 20 pixel spread at speed 1 adds 20 to the scale, which is then
                // clamped to the range maximum.
                scale += gestureSpeed * (twoFingerDistance - oldTwoFingerDistance);
            }
            
            oldTwoFingerDistance = twoFingerDistance;
        }

        public void OnScroll(PointerEventData eventData) 
        {
            var scrollY = eventData.scrollDelta.y;
            // Zero deltas are skipped so a scroll event with no vertical movement never reapplies
            // the clamp.
            if (scrollY == 0) return;
            scale += scrollSpeed * scrollY;
        }
    }
}
