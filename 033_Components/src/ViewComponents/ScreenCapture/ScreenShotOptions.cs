/*
 * Describes a capture: a null CameraOptions means a full-screen grab; otherwise the listed cameras
 * render at Width by Height, and a value below 1 falls back to the screen size.
 */
using System;
using UnityEngine;
using ViewComponents.Ext;

namespace ViewComponents.ScreenCapture
{
    public struct ScreenShotOptions
    {
        /// <summary>
        /// 是否是全屏截图
        /// </summary>
        public ScreenShotCameraOption[] CameraOptions;

        public int Width, Height;

        /// <summary>
        /// GPU 渲染管线完毕时
        /// </summary>
        public Action onCaptureGPUFrame;

        public Action onPreprocess;

        public int GetSafeWidth()
        {
            if (!IsFullScreenCapture() && Width >= 1)
            {
                return Width;
            }

            return Screen.width;
        }

        public int GetSafeHeigth()
        {
            if (!IsFullScreenCapture() && Height >= 1)
            {
                return Height;
            }

            return Screen.height;
        }

        public bool IsFullScreenCapture ()
        {
            return CameraOptions == null;
        }

        /// <summary>
        /// True only for full-screen captures whose requested size differs from the screen: on a
        /// 1920×1080 screen, Width 960 and Height 540 make it true, and the grab is resized after
        /// capture.
        /// </summary>
        public bool IsScale => IsFullScreenCapture() && (Width > 0 && Width != Screen.width ||
                                                         Height > 0 && Height != Screen.height);
    }
}
