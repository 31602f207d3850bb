/*
 * Scales a target by its distance from the current main camera, starting from the scale it had at
 * Awake, once per frame after all Update calls.
 */
using Components.Attributes;
using Components.Cam;
using UnityEngine;

namespace Components.Guide.Scripts
{
    public class ScaleUpdateWithCamera : MonoBehaviour
    {
        [SerializeField, Header("最小缩放值")]
        private float minScale;

        [SerializeField, Header("最大缩放值")]
        private float maxScale;

        [SerializeField, Header("缩放变化倍率")]
        private float changeUnit;

        [SerializeField, Header("初始缩放增加值（负值则为减少）")]
        private float defaultAddScale;

        [SerializeField, Header("改变缩放的目标（默认是自己）"), AllowNone]
        private Transform target;

        private Vector3 _originalScale;

        private void Awake()
        {
            if (target == null)
            {
                target = transform;    
            }

            // Uses the target's starting scale, which is this transform unless another target is set.
            _originalScale = target.localScale;
        }

        private void LateUpdate()
        {
            // Each axis gains distance * changeUnit plus defaultAddScale. A start of 1, a distance
            // of 10, a changeUnit of 0.05 and an add of 0 give 1.5, which a maxScale of 1.2 cuts
            // to 1.2.
            var newScale = _originalScale + Vector3.Distance(CameraManager.CurrentInstance.CurrentMainCamera.transform.position,
                target.position) * changeUnit * Vector3.one+Vector3.one*defaultAddScale;
            // Only x is tested, and a clamped result is uniform on all three axes.
            if (newScale.x < minScale)
            {
                newScale = new Vector3(minScale, minScale, minScale);
            }
            else if (newScale.x > maxScale)
            {
                newScale = new Vector3(maxScale, maxScale, maxScale);
            }

            target.localScale = newScale;
        }
    }
}
