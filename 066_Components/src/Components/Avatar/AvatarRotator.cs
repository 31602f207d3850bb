/*
 * Eases a target transform toward its captured starting local rotation plus an accumulated Euler
 * offset, using Slerp on each call. Update is meant to be called every frame with the target, and
 * a new target re-captures its current local rotation as the base. SetAuto toggles adding
 * autoRotationSpeed into the offset. Turning it off zeroes the offset, so the target eases back to
 * its base.
 */
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarRotator
    {
        [System.Serializable]
        public class Settings
        {
            public bool isEnabled = false;
            public Vector3 autoRotationSpeed = new Vector3(0, -90, 0);
            public float angularSpeed = 10.0f;
        }
        Settings _settings;

        public bool isAutoRotating { private set; get; }

        public AvatarRotator(Settings settings)
        {
            _settings = settings;
        }

        public void SetAuto(bool isOn)
        {
            isAutoRotating = isOn;
            if (!isAutoRotating)
                _deltaAngles = Vector3.zero;
        }

        /// <summary>
        /// Captures _origRot only when the target changes, and _deltaAngles is kept, so a new
        /// target starts with the old offset. Returns false for a null target.
        /// </summary>
        private bool TryResetTarget(Transform target)
        {
            if ((_target != target))
            {
                _target = target;
                if (_target != null)
                {
                    _origRot = _target.localRotation;
                }
            }
            return (_target != null);
        }

        private Quaternion _origRot;
        private Vector3 _deltaAngles = Vector3.zero;
        private Transform _target;

        public void Update(Transform target, float deltaTime)
        {
            if (_settings == null || !_settings.isEnabled) return;
            if (!TryResetTarget(target)) return;

            if (isAutoRotating)
            {
                // For example, autoRotationSpeed (0,-90,0) at deltaTime 0.02 adds -1.8 degrees of
                // yaw per frame before each axis is passed through ClampAngle with bounds -360 and
                // 360.
                var newAngles = _deltaAngles + (_settings.autoRotationSpeed * deltaTime);
                _deltaAngles = new Vector3
                (
                    ExtendedFloat.ClampAngle(newAngles.x, -360, 360),
                    ExtendedFloat.ClampAngle(newAngles.y, -360, 360),
                    ExtendedFloat.ClampAngle(newAngles.z, -360, 360)
                );
            }
            var quatPitch = Quaternion.Euler(Vector3.right * _deltaAngles.x);
            var quatYaw = Quaternion.Euler(Vector3.up * _deltaAngles.y);
            var quatRoll = Quaternion.Euler(Vector3.forward * _deltaAngles.z);
            // Roll, yaw and pitch are multiplied on the left of the original rotation, so the
            // offset is applied in the parent's axes after the base pose.
            var rota = quatRoll * quatYaw * quatPitch * _origRot;
            // t = angularSpeed * deltaTime, for example 10 * 0.02 = 0.2, so each frame covers a
            // fifth of the remaining angle; Unity's Slerp clamps t above 1.
            _target.localRotation = Quaternion.Slerp(_target.localRotation,rota, _settings.angularSpeed * deltaTime);
        }
    }
}
