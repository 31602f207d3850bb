/*
 * Holds this transform at a fixed offset from one point of interest on an avatar, as if it were
 * parented there. Init records the position and forward direction in the target's local space.
 * Each LateUpdate maps them back to world space, so the object follows the target's movement and
 * turning after animation, with local roll zeroed when lockZAxis is set.
 */
using Components.Attributes;
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarFocusCamera : MonoBehaviour
    {
        public AvatarPoi.Interest poi;
        [AllowNone]
        public AvatarPlayer avatar;
        public bool lockZAxis = true;
        
        public Transform target => avatar == null ? null : avatar.poi[poi];

        private Vector3 _localPos2Target;
        private Vector3 _localForward2Target;

        void Start()
        {
            Init();
        }

        /// <summary>
        /// 手动刷新绑定对象
        /// </summary>
        public void InitTarget(AvatarPlayer avatar)
        {
            this.avatar = avatar;
            Init();
        }
        
        /// <summary>
        /// With no target the stored offsets stay unchanged until InitTarget captures them again.
        /// For example, a camera one unit along the target's local z stores (0,0,1) and stays there
        /// as the target turns.
        /// </summary>
        void Init()
        {
            if (target == null)
                return;
            _localPos2Target = target.InverseTransformPoint(transform.position);
            _localForward2Target = target.InverseTransformDirection(transform.forward);
        }

        void LateUpdate()
        {
            if (target == null)
                return;
            transform.position = target.TransformPoint(_localPos2Target);
            transform.forward = target.TransformDirection(_localForward2Target);
            if (lockZAxis)
            {
                var localAngles = transform.localEulerAngles;
                localAngles.z = 0;
                transform.localEulerAngles = localAngles;
            }
        }
    }
}
