/*
 * Holds the scene's configured list of preset-to-virtual-camera pairs and answers lookups against
 * it. Matching is by value equality of CameraPreset, and the first entry wins if a preset appears
 * twice. GetCamera wraps a match as a CameraWithId for the request hub and throws on a miss.
 * TryGetValue reports a miss instead. The lens and pose of a configured camera can also be copied
 * onto another virtual camera.
 */
using System;
using Cinemachine;
using UnityEngine;

namespace Components.Cam
{
    /// <summary>
    /// 镜头展示方式集合
    /// </summary>
    public class CameraPresets : MonoBehaviour
    {
        [Serializable]
        public struct Item
        {
            public CameraPreset preset;
            public CinemachineVirtualCameraBase camera;
            //用于配置cameraman
            public Transform cameraman;
        }

        [SerializeField] Item[] cams;

        public IPriorityCamera GetCamera(CameraPreset cameraId)
        {
            if (TryGetValue(cameraId, out var item))
            {
                // A new wrapper is made on each call. It still compares equal to earlier wrappers
                // of the same preset and camera, which is what the request hub relies on.
                return new CameraWithId(cameraId, item.camera);
            }

            throw new Exception($"非法的通用镜头: {cameraId}");
        }

        public bool TryGetValue(CameraPreset cameraType, out Item item)
        {
            // A linear scan, so the first matching item is returned when a preset is listed more
            // than once.
            var index = Array.FindIndex(cams, i => i.preset == cameraType);

            if (index < 0)
            {
                // On a miss, item is a default Item whose camera is null, so callers must check
                // the return value.
                item = new Item();
                return false;
            }

            item = cams[index];
            return true;
        }

        /// <summary>
        /// 复制一份镜头摄像机状态保持不动, 并且copy镜头参数到你的镜头上
        /// </summary>
        public bool CopyPresetCamera(CinemachineVirtualCamera target, CameraPreset sourcePreset)
        {
            if (!TryGetValue(sourcePreset, out var item))
            {
                return false;
            }

            // Reads the source camera's current computed state, so the copy reflects where that
            // camera is now, not its authored transform.
            var state = item.camera.State;

            target.m_Lens = state.Lens;

            var transform = target.transform;
            transform.position = state.RawPosition;
            transform.rotation = state.RawOrientation;

            return true;
        }

        public LensSettings AdapterScreenLensSettings
        {
            get
            {
                if (TryGetValue(CameraPresetHelper.RoomMainCamera, out var item))
                {
                    return item.camera.State.Lens;
                }

                // Thrown rather than defaulted, so a scene without a RoomMainCamera entry fails on
                // the first read.
                throw new Exception("配置异常，请检测RoomMainCamera镜头");
            }
        }
    }
}
