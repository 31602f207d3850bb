/*
 * Per-frame snapshot of pointer input passed from the detector to click and drag listeners: phase
 * flags, pointer position, camera, raycast hit, matched layer and whether the pointer is over UI.
 */
using UnityEngine;

namespace Components.UserInput.WorldDetector
{
    public struct WorldInputData
    {
        public int LayerId;

        public bool IsPreStartDrag;
        public bool IsPreClick;

        public Vector3 MousePos;
        public Camera Camera;
        public RaycastHit RaycastHit;
        public bool IsOverUI;

        public bool CanCheckRaycastHit =>
            (IsPreStartDrag || IsPreClick) && Camera != null && Camera.enabled;

        public override string ToString()
        {
            return $"{nameof(WorldInputData)}: {nameof(LayerId)}:{LayerId}, {nameof(IsPreStartDrag)}" +
                   $":{IsPreStartDrag}, {nameof(IsPreClick)}:{IsPreClick}, {nameof(IsOverUI)}:{IsOverUI}, {MousePos}";
        }
    }
}
