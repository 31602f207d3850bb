/*
 * One camera to capture, its depth during capture, and an optional awaited routine used instead of
 * Camera.Render.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace ViewComponents.ScreenCapture
{
    public class ScreenShotCameraOption
    {
        public Camera Camera;
        public float Depth;
        public Func<Camera, Task> RenderDelegate;
    }
}
