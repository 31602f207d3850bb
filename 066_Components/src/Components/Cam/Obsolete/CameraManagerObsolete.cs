/*
 * A legacy extension that requires the camera configured for a preset. An unconfigured preset is
 * silently ignored, whereas CameraPresets.GetCamera would throw.
 */
using System;
using UnityEngine;

namespace Components.Cam.Obsolete
{
    public static class CameraManagerObsolete
    {
        [Obsolete("兼容旧逻辑，不应该再使用")]
        public static void RequireGlobalCamera(this CameraManager cm, CameraPreset camPreset)
        {
            if (cm.CameraIdHub.TryGetValue(camPreset, out var item))
            {
                cm.Require(new CameraWithId(camPreset, item.camera));
            }
        }
    }
}
