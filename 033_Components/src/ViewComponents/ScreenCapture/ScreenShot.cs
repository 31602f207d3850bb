/*
 * Takes a screenshot as a readable Texture2D. Take runs the pre-process callback, renders a frame
 * into a temporary RenderTexture, copies it to the CPU and then releases the RenderTexture,
 * returning the texture wrapped so that disposing it destroys it immediately. Without camera
 * options the whole screen is grabbed at end of frame and then scaled or flipped; with them, each
 * listed camera renders in order into one shared target.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Rendering;
using ViewComponents.Async;
using ViewComponents.Ext;

namespace ViewComponents.ScreenCapture
{
    public class ScreenShot
    {
        public static async Task<DisposableResource<Texture2D>> Take(ScreenShotOptions options)
        {
            options.onPreprocess?.Invoke();
            RenderTexture rt = await CaptureGPUFrame(options);
            try
            {
                // The caller owns the texture; the finally block releases the RenderTexture
                // whether or not the readback succeeds.
                return new DisposableResource<Texture2D>(await Readback(rt), true);
            }
            finally
            {
                RenderTexture.ReleaseTemporary(rt);
            }
        }

        private static async Task<RenderTexture> CaptureGPUFrame(ScreenShotOptions options)
        {
            // 创建中间纹理
            RenderTexture captureResult =
                RenderTexture.GetTemporary(options.GetSafeWidth(), options.GetSafeHeigth(), 24);
            
            if (options.IsFullScreenCapture())
            {
                // Waits until the frame has finished rendering before grabbing the screen.
                await new WaitForEndOfFrame();
                // 用引擎API抓取，避免方向问题
                UnityEngine.ScreenCapture.CaptureScreenshotIntoRenderTexture(captureResult);

                // 抓全屏时，需自行缩放
                if (options.IsScale)
                {
                    // Resizing applies the vertical flip too, so the branch below handles only
                    // unscaled captures.
                    captureResult = ResizeRenderTexture(captureResult, options.Width, options.Height);
                }
                // 抓全屏时，经验判定，发色渲染平台不旋转图像
                else if (IsReversedCoord())
                {
                    captureResult = ReverseRenderTexture(captureResult);
                }
            }
            else
            {
                try
                {
                    await CaptureCamerasIntoRenderTexture(options, captureResult);
                }
                catch
                {
                    // Releases the target before rethrowing, because the caller never receives it.
                    RenderTexture.ReleaseTemporary(captureResult);
                    throw;
                }
            }

            options.onCaptureGPUFrame?.Invoke();
            return captureResult;
        }

        private static RenderTexture ReverseRenderTexture(RenderTexture origin)
        {
            var renderTexture =
                RenderTexture.GetTemporary(origin.width, origin.height, origin.depth, origin.format);
            // Scale (1,-1) with offset (0,1) maps v to 1-v, which flips the image vertically.
            Graphics.Blit(origin, renderTexture, new Vector2(1, -1), Vector2.up);
            // The source is released here, so only the returned texture may be used afterwards.
            RenderTexture.ReleaseTemporary(origin);
            return renderTexture;
        }

        private static RenderTexture ResizeRenderTexture(
            RenderTexture origin,
            int width, int height)
        {
            var renderTexture =
                RenderTexture.GetTemporary(width, height, origin.depth, origin.format);

            var reversed = IsReversedCoord();
            // On reversed-coordinate platforms the scaled copy is also flipped; elsewhere it is a
            // plain scaled copy.
            Graphics.Blit(origin, renderTexture, new Vector2(1, reversed ? -1 : 1),
                new Vector2(0, reversed ? 1 : 0));
            RenderTexture.ReleaseTemporary(origin);
            return renderTexture;
        }

        private static Task<Texture2D> Readback(RenderTexture capturedFrame)
        {
            var taskCompletionSource = new TaskCompletionSource<Texture2D>();
            // The task is already complete when it is returned.
            ReadSync(capturedFrame, taskCompletionSource);
            return taskCompletionSource.Task;
        }

        private static void ReadSync(RenderTexture rt, TaskCompletionSource<Texture2D> tcs)
        {
            // RGB24 drops the alpha channel.
            var texture = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);
            // ReadPixels reads from the active RenderTexture, so the previous one is saved and
            // restored.
            var saveActive = RenderTexture.active;
            RenderTexture.active = rt;
            texture.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0, false);
            texture.Apply(false);
            RenderTexture.active = saveActive;
            tcs.SetResult(texture);
        }

        private static void Read(RenderTexture rt, TaskCompletionSource<Texture2D> tcs)
        {
            AsyncGPUReadback.Request(rt, 0, TextureFormat.RGB24, request =>
            {
                if (request.hasError)
                {
                    Debug.LogError("GPU readback error detected");
                    tcs.SetException(new Exception());
                }
                else
                {
                    var texture = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);
                    // Use this to set NativeArray
                    texture.LoadRawTextureData(request.GetData<byte>(0));
                    texture.Apply(false);
                    tcs.SetResult(texture);
                }
            });
        }

        /// <summary>
        /// Camera depths are swapped in for the capture and swapped back afterwards, also when a
        /// render delegate throws.
        /// </summary>
        private static async Task CaptureCamerasIntoRenderTexture(ScreenShotOptions options, RenderTexture rt)
        {
            StashCameras(ref options);
            try
            {
                await PrepareRenderTexture(options, rt);
            }
            finally
            {
                RestoreCameras(options);
            }
        }

        private static void StashCameras(ref ScreenShotOptions options)
        {
            // The swap puts the requested depth on the camera and keeps the original in
            // option.Depth; the option objects are changed in place.
            foreach (var option in options.CameraOptions)
            {
                (option.Depth, option.Camera.depth) = (option.Camera.depth, option.Depth);
            }
        }

        private static void RestoreCameras(ScreenShotOptions options)
        {
            foreach (var option in options.CameraOptions)
            {
                // After this, option.Depth still holds the camera's original depth, not the
                // requested one.
                option.Camera.depth = option.Depth;
            }
        }


        private static async Task PrepareRenderTexture(ScreenShotOptions options, RenderTexture rt)
        {
            foreach (var option in options.CameraOptions)
            {
                var camera = option.Camera;
                var originalTargetTexture = camera.targetTexture;
                // Every camera renders into the same texture in array order, on top of what
                // earlier cameras left, subject to each camera's clear flags.
                camera.targetTexture = rt;

                try
                {
                    if (option.RenderDelegate == null)
                    {
                        camera.Render();
                    }
                    else
                    {
                        // The delegate replaces camera.Render and is awaited, so it may span
                        // frames while the camera still targets rt.
                        await option.RenderDelegate.Invoke(camera);
                    }
                }
                finally
                {
                    // Restored for each camera, even when rendering throws.
                    camera.targetTexture = originalTargetTexture;
                }
            }
        }

        /// <summary>
        /// 是否是倒置的 Unity 坐标系，目前经验判断，使用Metal、Vulkan的Unity渲染<br/>
        /// 标准 Unity 坐标系：左下角(0,0)<br/>
        /// 倒置 Unity 坐标系：左上角(0,0)<br/>
        /// </summary>
        /// <returns></returns>
        private static bool IsReversedCoord()
        {
            // True for every graphics device type except the three OpenGL types listed here, for
            // example Direct3D.
            return SystemInfo.graphicsDeviceType != GraphicsDeviceType.OpenGLES2 &&
                   SystemInfo.graphicsDeviceType != GraphicsDeviceType.OpenGLES3 &&
                   SystemInfo.graphicsDeviceType != GraphicsDeviceType.OpenGLCore;
        }
    }
}
