/*
 * Owns one camera and one render texture for portrait rendering. Init may be called repeatedly:
 * the camera is created once and configured again from the settings on every call. The texture is
 * reused while its size matches; otherwise it is released and replaced at the new size.
 */
using Components.UI;
using static Components.UI.UI3DRenderer;
using UnityEngine;

namespace Components.Portrait
{
    public class CameraWithRenderTexture
    {
        public RenderTexture RenderTexture { get; private set; }
        public Camera RenderCamera { get; private set; }

        /// <summary>
        /// 初始化相机以及渲染贴图
        /// </summary>
        public void Init(Transform target, CameraSettings settings, Vector2Int renderTextureSize)
        {
            Camera camera = InitCamera(target, settings);
            RenderTexture renderTexture = InitRenderTexture(renderTextureSize);
            camera.targetTexture = renderTexture;
        }

        private Camera InitCamera(Transform target, CameraSettings settings)
        {
            if (RenderCamera == null)
            {
                // The camera's GameObject is created with no parent.
                GameObject renderCameraGo = new("CameraWithRenderTexture",typeof(Camera));
                RenderCamera = renderCameraGo.GetComponent<Camera>();
            }
            settings.ApplyTo(RenderCamera, target);
            return RenderCamera;
        }

        private RenderTexture InitRenderTexture(Vector2Int size)
        {
            if (RenderTexture != null)
            {
                if (RenderTexture.width == size.x && RenderTexture.height == size.y) 
                    return RenderTexture;
                else
                {
                    // Frees the old texture's GPU memory before a texture of the requested size
                    // replaces it.
                    RenderTexture.Release();
                }
            }

            // Uses a 16-bit depth buffer and 8-bit-per-channel ARGB color.
            RenderTexture = new RenderTexture(size.x, size.y, 16, RenderTextureFormat.ARGB32);
            return RenderTexture;
        }
    }
}
