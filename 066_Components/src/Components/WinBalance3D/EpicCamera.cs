/*
 * Moves a preset win camera to a seat's pivot, activates it through the camera manager and
 * releases the win presets afterwards. PlayEpicShot is a coroutine that does all its work in its
 * first step and then ends. The seat value indexes seatPivots, so the array must be ordered by
 * seat.
 */
namespace Components.WinBalance3D
{
    using System.Collections;
    using Cam;
    using Cinemachine;
    using GameBase;
    using UnityEngine;

    public class EpicCamera : MonoBehaviour
    {
        public float epicFarTime = 0.2f;
        public float epicNearTime = 1;
        public Transform[] seatPivots;

        public IEnumerator PlayEpicShot (TSeatType seat)
        {
            ToShot(seat, CameraPresetHelper.RoomAvatarWinMidShot);
            yield break;
        }

        private void ToShot (TSeatType seat, CameraPreset id)
        {
            var mgr = CameraManager.FindInstance;
            
            var target = mgr.CameraIdHub.GetCamera(id);
            var canra = seatPivots[(int)seat];

            // The preset's cameraman is placed at the pivot's position and rotation before the
            // camera is required.
            mgr.CameraIdHub.TryGetValue(id, out var item);
            item.cameraman.position = canra.position;
            item.cameraman.rotation = canra.rotation;

            // Only Cinemachine virtual cameras receive the screen-adapted lens settings.
            if (target.CameraEntity is CinemachineVirtualCamera cinemachineVirtualCamera)
                cinemachineVirtualCamera.m_Lens = mgr.CameraIdHub.AdapterScreenLensSettings;
            
            mgr.Require(target);
        }

        public void ResetShot ()
        {
            var mgr = CameraManager.FindInstance;
            // Releases both the mid shot and the closeup, whichever is active.
            mgr.Dispose(mgr.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarWinMidShot));
            mgr.Dispose(mgr.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarWinCloseup));
        }
    }
}
