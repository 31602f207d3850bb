/*
 * Keeps a stack of camera presets. PushCam records a preset and requires its camera from the
 * captured CameraManager, while ResetCam pops the most recent preset and disposes its camera. Init
 * must run first to capture the manager.
 */
using System.Collections.Generic;
using Components.Cam;

namespace Components.GlobalScene
{
    public class InsertCamLookCtrler : SubCtrler
    {
        private List<object> _camsCatch = new List<object>();
        private CameraManager _cm;
        public InsertCamLookCtrler Init()
        {
            _cm = CameraManager.CurrentInstance;
            return this;
        }
        public void PushCam(CameraPreset cameraPreset)
        {
            _camsCatch.Add(cameraPreset);
            _cm.Require(_cm.CameraIdHub.GetCamera(cameraPreset));
        }

        public void ResetCam()
        {
            // Resetting an empty stack does nothing.
            if (_camsCatch.Count == 0) return;
            var lastCam = _camsCatch[_camsCatch.Count - 1];
            _camsCatch.Remove(lastCam);
            if (lastCam is CameraPreset)
            {
                var lastCamPreset = (CameraPreset)lastCam;
                _cm.Dispose(_cm.CameraIdHub.GetCamera(lastCamPreset));
            }
        }
    }
}
