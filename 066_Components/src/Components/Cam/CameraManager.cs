/*
 * Owns the scene's UI camera, main camera and preset table, and decides which Cinemachine virtual
 * camera is live by routing requests through a CameraRequestManager built on the main camera's
 * CinemachineBrain. Each Require or Dispose that changes the top camera publishes a CameraStatus
 * to both the view-model pubsub and App.Topics. UpdateCamera is the data-driven entry point. It
 * reads a keyword map, resolves a preset camera, then opens it, optionally closing it after a
 * delay, or closes it. Awake must run before any request, because it creates the hub. The static
 * accessors fall back to Camera.main when no instance exists.
 */
using System;
using System.Linq;
using Cinemachine;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.Serialization;
using ViewComponents.Async;

namespace Components.Cam
{
    public class CameraManager : SingletonSceneMonoBehaviour<CameraManager>
    {
        #region Members

        [SerializeField] private Camera uiCam;
        [SerializeField] private Camera mainCam;
        [SerializeField] private CameraPresets presets;


        /// <summary>
        /// Cached from mainCam in Awake; blending state, default blend time and custom blends are
        /// all read from or written to this brain.
        /// </summary>
        private CinemachineBrain _mainCamCineBrain;
        private IPriorityCameraHub _cameraHub;
        /// <summary>
        /// Optional override for CurrentActiveCamera; set once by SetActiveCamera and cleared by
        /// CleanActiveCamera.
        /// </summary>
        private Camera _activeCamera;

        #endregion

        #region Interface

        protected override void Awake()
        {
            base.Awake();
            _mainCamCineBrain = mainCam.GetComponent<CinemachineBrain>();
            // The hub needs the brain so it can fall back to the brain's live virtual camera when
            // no request is active.
            _cameraHub = new CameraRequestManager(_mainCamCineBrain);
        }

        /// <summary>
        /// The data map uses the keys camera-preset, pos or view-idx, camera-action and duration.
        /// Without camera-preset, no camera is resolved, so an error is logged and nothing changes.
        /// The method is async void, so callers cannot await the delayed close.
        /// </summary>
        public static async void UpdateCamera(object data)
        {
            var cm = CurrentInstance;
            IPriorityCamera newPriorityCamera = null;
            var cp = data.Get(Clj.Keyword("camera-preset"));
            if (cp != null)
            {
                // The keyword name must exactly match a CameraPresetType member, or Enum.Parse
                // throws.
                var preset = Enum.Parse<CameraPresetType>(cp.CastKeyword()?.Name!);
                var pos = data.Get(Clj.Keyword("pos"));
                // pos takes precedence over view-idx. It is first converted to a view index, and
                // either way the seat becomes the preset's subType through ViewSeatToAngleIdx.
                var viewIdx = pos != null
                    ? Common.RoomDataAdapter.PosToViewIdx(pos.CastInt())
                    : data.Get(Clj.Keyword("view-idx")).CastInt();

                newPriorityCamera = cm.CameraIdHub.GetCamera(new CameraPreset(
                    preset,
                    TableUtils.ViewSeatToAngleIdx(viewIdx))
                );
            }

            if (newPriorityCamera == null)
            {
                DebugWrapper.LogError($"No camera for {data}");
                return;
            }

            // A missing camera-action is treated as open. Action names other than open and close
            // resolve the camera but do nothing with it.
            switch (data.Get(Clj.Keyword("camera-action")).CastKeyword()?.Name)
            {
                case null:
                case "open":
                    cm.Require(newPriorityCamera);
                    // duration is in milliseconds; for example 1500 waits 1.5 seconds before
                    // disposing the same camera. Zero or a missing value keeps the camera until it
                    // is closed explicitly.
                    var automaticClose = data.Get(Clj.Keyword("duration")).CastLong();
                    if (automaticClose > 0)
                    {
                        await new WaitForSeconds(automaticClose / 1000f);
                        cm.Dispose(newPriorityCamera);
                    }

                    break;
                case "close":
                    cm.Dispose(newPriorityCamera);
                    break;
            }
        }

        /// <summary>
        /// Returns true only when the top camera actually switched. The published status names the
        /// requested camera, because Require always makes it the new top.
        /// </summary>
        public bool Require(IPriorityCamera cam)
        {
            var result = _cameraHub.Require(cam);

            if (result.IsChanged)
            {
                var str = new CameraStatus
                {
                    Preset = cam.CameraId
                };

                //派发ViewModel，用于UI部分业务逻辑
                App.viewModelPubsub.Publish(str);
                //派发Topics，用于作业流程
                App.Topics.Publish(str);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike Require, the published status names whatever camera is on top after the release,
        /// which may be the Unknown preset when no requests remain.
        /// </summary>
        public bool Dispose(IPriorityCamera cam)
        {
            var result = _cameraHub.Dispose(cam);

            if (result.IsChanged)
            {
                var str = new CameraStatus
                {
                    Preset = result.NewCamera.CameraId
                };
                
                //派发ViewModel，用于UI部分业务逻辑
                App.viewModelPubsub.Publish(str);
                //派发Topics，用于作业流程
                App.Topics.Publish(str);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// First caller wins. Later calls return false until CleanActiveCamera resets the field.
        /// The lock makes the check and the assignment one step.
        /// </summary>
        public bool SetActiveCamera(Camera activeCamera)
        {
            lock (this)
            {
                //如果已经设置过次相机则忽略
                if (_activeCamera != null)
                {
                    return false;
                }

                _activeCamera = activeCamera;

                return true;
            }
        }

        public void CleanActiveCamera()
        {
            _activeCamera = null;
        }

        public void UpdateBlendForVirtualCamera(CinemachineBlendDefinition blend, string from = "**ANY CAMERA**",
            string to = "**ANY CAMERA**")
        {
            // Any existing entry for the same from/to pair is dropped before the new one is added,
            // so repeated calls replace the blend for a pair instead of stacking entries. The
            // default "**ANY CAMERA**" is Cinemachine's wildcard name.
            _mainCamCineBrain.m_CustomBlends.m_CustomBlends = _mainCamCineBrain.m_CustomBlends.m_CustomBlends.Where(cb =>
                cb.m_From != from || cb.m_To != to).ToArray().Add(
                new CinemachineBlenderSettings.CustomBlend()
                {
                    m_From = from,
                    m_To = to,
                    m_Blend = blend
                });
        }

        #endregion

        #region GetProperty

        /// <summary>
        /// Hides the inherited name; with no manager in the scene both static accessors return
        /// Camera.main.
        /// </summary>
        public static new Camera main => HasInstance ? CurrentInstance.CurrentMainCamera : Camera.main;
        public static Camera ActiveCamera => HasInstance ? CurrentInstance.CurrentActiveCamera : Camera.main;
        public CameraPresets CameraIdHub => presets;
        public Camera UICamera => uiCam;

        public Camera CurrentMainCamera => mainCam;

        /// <summary>
        /// Unity's object truthiness is used here, so a destroyed active camera also falls back to
        /// mainCam.
        /// </summary>
        public Camera CurrentActiveCamera => _activeCamera ? _activeCamera : mainCam;

        /// <summary>
        /// Reports the Unknown preset when no request is active.
        /// </summary>
        public CameraPreset CurrentCameraPreset => _cameraHub.GetCurrentCamera.CameraId;

        public bool IsCameraChanging => _mainCamCineBrain.IsBlending;

        public float DefaultCameraChangeTime => _mainCamCineBrain.m_DefaultBlend.m_Time;

        public bool IsMainCameraActive => CurrentActiveCamera == CurrentMainCamera;

        [Obsolete("兼容旧代码，不建议使用。镜头物体不应该被全局引用。")]
        public GameObject CurrentCameraGameObject => _mainCamCineBrain.ActiveVirtualCamera.VirtualCameraGameObject;

        #endregion
    }
}
