/*
 * Holds a serializable camera setup (placement relative to a target, clip planes, clearing,
 * projection and viewport) that can be read from a live Camera and written back to one. Snapshot
 * reads a camera's pose relative to its current parent along with its clip, clear and projection
 * values. ApplyTo reparents a camera under a target, places and orients it along one of three
 * paths (orthographic, friendly mode, or direction-to-target), then copies the stored values onto
 * it. Because both calls share the same fields, a snapshot can later be applied to put a camera
 * back.
 */
using System;
using UnityEngine;

namespace Components.UI
{
    public partial class UI3DRenderer
    {
        /// <summary>
        /// 相机配置
        /// </summary>
        [Serializable]
        public class CameraSettings
        {
            [NonSerialized]
            public Transform parent;

            #region 视角
            //位置
            public Vector3 offset = new Vector3(0, 0, 3);
            //角度
            public Vector3 eulerAngles = new Vector3(0, 180, 0);
            /// <summary>
            /// When set, the roll (z) angle is zeroed before use in the orthographic and
            /// direction-to-target paths.
            /// </summary>
            public bool constraitZAxis;
            #endregion 视角

            #region 相机
            public float nearClip = 1;
            public float farClip = 10;
            public LayerMask cullingMask = -1;
            public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
            public float depth = 0;
            public Color backgroundColor = Color.black;
            #endregion 相机

            #region 渲染
            public bool orthographic = false;
            public float fov = 40;
            public float orthoSize = 8;
            public Rect viewportRect = new Rect(0, 0, 1, 1);
            #endregion 渲染

            [NonSerialized] public bool enabled = true;

            #region Methods
            public static CameraSettings Snapshot(Camera camera)
            {
                if (camera == null) { return null; }
                var t = camera.transform;
                var p = t.parent;
                // The pose is stored relative to the parent so it can be reapplied under a parent.
                // Example: a parent at (0,0,5) with no rotation and unit scale, and a camera at
                // (0,1,2), give offset (0,1,-3).
                var invariantOffset = p == null ? t.position : p.InverseTransformPoint(t.position);
                var invariantEulerAngles = p == null ? t.rotation : Quaternion.Inverse(p.rotation) * t.rotation;
                var camSettings = new CameraSettings()
                {
                    #region 视角
                    parent = p,
                    offset = invariantOffset,
                    eulerAngles = invariantEulerAngles.eulerAngles,
                    #endregion 视角

                    #region 相机
                    nearClip = camera.nearClipPlane,
                    farClip = camera.farClipPlane,
                    cullingMask = camera.cullingMask,
                    clearFlags = camera.clearFlags,
                    depth = camera.depth,
                    backgroundColor = camera.backgroundColor,
                    #endregion 相机

                    #region 渲染
                    orthographic = camera.orthographic,
                    fov = camera.fieldOfView,
                    orthoSize = camera.orthographicSize,
                    #endregion 渲染

                    #region test
                    enabled = camera.enabled
                    #endregion test
                };
                return camSettings;
            }

            public void ApplyTo(Camera camera, Transform targetObj, int targetLayer = -1)
            {
                // Without a target there is nothing to parent to, so the whole call does nothing,
                // including the clip and projection values below.
                if (camera == null || targetObj == null) { return; }
                ///视角
                var xform = camera.transform;
                xform.SetParent(targetObj.transform, false);
                //perspective
                var _ee = eulerAngles;
                if (constraitZAxis) _ee.z = 0;
                if (orthographic)
                {
                    xform.localPosition = offset;
                    xform.localEulerAngles = _ee;
                }
                else
                {
                    if (friendlySettingMode)
                    {
                        // #fix: 调整avatar朝向需要用此种计算方式
                        xform.localRotation = Quaternion.Euler(eulerAngles);
                        // In friendly mode, offset is measured from the target along the camera's
                        // own axes after rotating. Example: offset (0,0,-3) puts the camera 3
                        // units back along its forward axis, so the target sits 3 units straight
                        // ahead.
                        xform.position = xform.forward * offset.z + targetObj.position + xform.right * offset.x + xform.up * offset.y;
                    }
                    else
                    {
                        // #fix: 单独调整相机节点位置，forward需要重新计算
                        xform.localPosition = offset;
                        // The direction to the target is flattened to the horizontal plane and
                        // then rotated by the angles. Example: eulerAngles (0,0,0) makes the
                        // camera look level at the target, and a y of 30 swings it 30 degrees
                        // about world Y.
                        var dir = targetObj.position - xform.position;
                        dir.y = 0;
                        var ee = Quaternion.Euler(_ee);
                        var forward = ee * dir.normalized;
                        xform.forward = forward;
                    }
                }

                ///相机
                camera.nearClipPlane = nearClip;
                camera.farClipPlane = farClip;
                //根据target的layer决定cullingMask
                var cm = cullingMask;
                // The target's own layer is added so that it is rendered. Example: cullingMask 0
                // with targetLayer 8 gives 1<<8 = 256, while the default -1 already has every bit
                // set.
                if (targetLayer >= 0) cm |= 1 << targetLayer;
                camera.cullingMask = cm;
                camera.clearFlags = clearFlags;
                camera.depth = depth;
                camera.backgroundColor = backgroundColor;

                ///渲染
                camera.orthographic = orthographic;
                camera.fieldOfView = fov;
                camera.orthographicSize = orthoSize;
                camera.enabled = enabled;
                camera.rect = viewportRect;
            }
            #endregion Methods

            #region Editor Settings
            [Header("类似unity的物体调整计算方式，悬浮见详情")]
            [Tooltip("各个参数较独立，offset设置相机中心与target的相对位置，eulerAngles设置相机绕target的旋转角度")]
            public bool friendlySettingMode;
            #endregion Editor Settings

        }
    }
}
