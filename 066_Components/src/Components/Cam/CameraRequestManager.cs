/*
 * Tracks which virtual cameras have been requested and decides which one Cinemachine shows by
 * writing priorities onto them. One record is kept per camera object. Require raises the requested
 * camera one above the current top. Dispose marks its record inactive at priority 0 and reports
 * what is on top afterwards. Both return a CameraChangeResult so the caller can tell whether the
 * visible camera changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;

namespace Components.Cam
{
    public class CameraChangeResult
    {
        public readonly IPriorityCamera OldCamera;
        public readonly int OldPriority;
        public readonly IPriorityCamera NewCamera;

        public CameraChangeResult(IPriorityCamera oldCamera, int oldPriority, IPriorityCamera newCamera)
        {
            OldCamera = oldCamera;
            OldPriority = oldPriority;
            NewCamera = newCamera;
        }

        /// <summary>
        /// Uses CameraWithId equality, so the same camera under the same preset counts as no
        /// change.
        /// </summary>
        public bool IsChanged => !Equals(OldCamera, NewCamera);

        public override string ToString()
        {
            return $"CameraRequireResult:{IsChanged}. {OldCamera} as {OldPriority} => {NewCamera}";
        }
    }

    public class CameraRequestManager : IPriorityCameraHub
    {
        public class RecordData
        {
            public readonly IPriorityCamera Camera;
            public readonly bool IsActive;
            public readonly int UpdatedPriority;

            public RecordData(IPriorityCamera camera, bool isActive, int updatedPriority)
            {
                Camera = camera;
                IsActive = isActive;
                UpdatedPriority = updatedPriority;
            }
        }

        private readonly CinemachineBrain _cameraHub;
        /// <summary>
        /// Keyed by the underlying Cinemachine camera object, so requesting the same camera again
        /// replaces its record instead of adding one.
        /// </summary>
        private readonly Dictionary<object, RecordData> _requests = new Dictionary<object, RecordData>();

        public CameraRequestManager(CinemachineBrain cameraHub)
        {
            _cameraHub = cameraHub;
        }

        public IPriorityCamera GetCurrentCamera => GetMaxPriorityCamera;

        /// <summary>
        /// With no active requests, for example after all requests are disposed, this reports
        /// Cinemachine's live camera as Unknown.
        /// </summary>
        private IPriorityCamera GetMaxPriorityCamera
        {
            get
            {
                if (!_requests.Values.Any(d => d.IsActive))
                {
                    var activeVirtualCamera = _cameraHub.ActiveVirtualCamera;
                    return new CameraWithId(new CameraPreset(CameraPresetType.Unknown, 0), activeVirtualCamera);
                }

                // The highest priority among active records wins; on a tie the record met first
                // during enumeration is kept.
                return _requests.Values.Where(d => d.IsActive).Aggregate((a, b) => 
                    a.Camera.Priority >= b.Camera.Priority ? a : b
                ).Camera;
            }
        }

        public CameraChangeResult Require(IPriorityCamera camera)
        {
            var oldActiveCamera = GetMaxPriorityCamera;

            var oldPriority = oldActiveCamera.Priority;
            // For example, if the top camera has priority 3, a different camera is set to 4 and
            // becomes the top. Re-requesting the camera already on top keeps its priority
            // unchanged.
            var newPriority = !Equals(oldActiveCamera, camera)? oldPriority + 1 : oldPriority;

            UpdateCameraData(new RecordData(camera, true, newPriority));

            // When the bump reaches int.MaxValue, priorities are compacted so the next bump cannot
            // overflow.
            if (newPriority == int.MaxValue)
            {
                ResortPriority();
            }

            return new CameraChangeResult(oldActiveCamera, oldPriority, camera);
        }

        public CameraChangeResult Dispose(IPriorityCamera camera)
        {
            var oldActiveCamera = GetMaxPriorityCamera;


            // The released camera's priority is captured before UpdateCameraData resets it to 0.
            var oldPriority = camera.Priority;

            UpdateCameraData(new RecordData(camera, false, 0));

            var result = new CameraChangeResult(oldActiveCamera, oldPriority, GetMaxPriorityCamera);
            //当释放的是默认镜头(优先级为0)时, 会导致镜头切回遥控器所在的镜头. 通过调整一次优先级, 使得镜头正确设置到指向WatchManager的镜头上.
            if (result.NewCamera.CameraEntity is CinemachineVirtualCameraBase virtualCamera)
            {
                virtualCamera.MoveToTopOfPrioritySubqueue();
            }

            return result;
        }

        private void UpdateCameraData(RecordData data)
        {
            // A mismatch is only logged; the new record still overwrites the old one.
            if (_requests.TryGetValue(data.Camera.CameraEntity, out var rd) && rd.Camera.CameraId != data.Camera.CameraId)
            {
                DebugWrapper.LogError($"镜头实体的id前后不同: 之前 {rd.Camera.CameraId}. 现在 {data.Camera.CameraId}");
            }

            // Writing the priority onto the Cinemachine camera is what lets the brain pick it as
            // live.
            data.Camera.Priority = data.UpdatedPriority;
            _requests[data.Camera.CameraEntity] = data;
        }

        /// <summary>
        /// Maps each distinct positive priority to its rank and keeps the order. For example, {5,
        /// 9, int.MaxValue} becomes 1, 2, 3. Priorities of 0 or below are left untouched.
        /// </summary>
        private void ResortPriority()
        {
            var priorities = new HashSet<int>(_requests.Values.Select(d => d.Camera.Priority).Where(p => p > 0)).ToArray();
            Array.Sort(priorities);

            var priorityMap = new Dictionary<int, int>();
            for (int i = 0; i < priorities.Length; i++)
            {
                priorityMap.Add(priorities[i], (i + 1));
            }

            foreach (var rd in _requests.Values)
            {
                var p = rd.Camera.Priority;
                if (priorityMap.TryGetValue(p, out var new_p))
                {
                    rd.Camera.Priority = new_p;
                }
            }
        }
    }
}
