/*
 * Renders one canvas on demand into an off-screen texture. Awake sizes a RenderTexture from
 * ScreenParams, binds it to the attached camera and disables the camera, so the camera draws only
 * when Render is called. Render briefly points captureCanvas at this camera in ScreenSpaceCamera
 * mode, draws one frame and then restores the canvas's own camera and render mode.
 */
using Components.Layout.Responsive;
using UnityEngine;

namespace Components.Effects
{
    [RequireComponent(typeof(Camera))]
    public class CaptureCam : MonoBehaviour
    {
        private static CaptureCam _instance;
        public static CaptureCam Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<CaptureCam>();
                }
                return _instance;
            }
        }

        public Canvas captureCanvas;

        private RenderTexture _tex;
        private Camera _cam;

        void Awake()
        {
            _tex = new RenderTexture((int)ScreenParams.Width, (int)ScreenParams.Height, 0);
            _cam = GetComponent<Camera>();
            _cam.targetTexture = _tex;
            _cam.enabled = false;
        }

        void OnDestroy()
        {
            _tex.Release();
        }

        /// <summary>
        /// Returns the same texture object on every call, so each capture overwrites the previous
        /// one.
        /// </summary>
        public RenderTexture Render()
        {
            var oriCam = captureCanvas.worldCamera;
            var renderMode = captureCanvas.renderMode;

            _cam.enabled = true;
            captureCanvas.worldCamera = _cam;
            captureCanvas.renderMode = RenderMode.ScreenSpaceCamera;

            _cam.Render();

            captureCanvas.worldCamera = oriCam;
            captureCanvas.renderMode =renderMode;
            _cam.enabled = false;

            return _tex;
        }
    }
}
