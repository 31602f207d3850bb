/*
 * Pairs a Cinemachine camera with the preset it was looked up by, for use in the request hub.
 * Priority reads and writes the camera's own priority and reads 0 when there is no camera.
 * Equality and hashing use both the camera object and the preset, so the same camera under two
 * presets counts as two different entries.
 */
using System;
using Cinemachine;
using UnityEngine;

namespace Components.Cam
{
    public class CameraWithId : IPriorityCamera
    {
        private readonly CameraPreset _cameraId;
        private readonly ICinemachineCamera _camera;

        public CameraWithId(CameraPreset cameraId, ICinemachineCamera camera)
        {
            _cameraId = cameraId;
            _camera = camera;
        }

        public CameraPreset CameraId => _cameraId;
        public object CameraEntity => _camera;

        public int Priority
        {
            get => _camera?.Priority ?? 0;
            // Unlike the getter, the setter writes straight to the camera; with no camera there is
            // no fallback.
            set => _camera.Priority = value;
        }

        protected bool Equals(CameraWithId other)
        {
            return Equals(_camera, other._camera) && _cameraId.Equals(other._cameraId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so instances of a derived class never equal a plain
            // CameraWithId.
            if (obj.GetType() != GetType()) return false;
            return Equals((CameraWithId) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // 397 mixes the camera hash with the preset hash, consistent with Equals using
                // both.
                return ((_camera != null ? _camera.GetHashCode() : 0) * 397) ^ _cameraId.GetHashCode();
            }
        }

        public override string ToString()
        {
            return $"Camera:[{CameraId}]({Priority})";
        }
    }
}
