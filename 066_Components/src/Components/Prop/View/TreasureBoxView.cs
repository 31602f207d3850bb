/*
 * Controls the treasure box scene. When shown in a window, it takes the active camera, disables
 * the listed raycasters, shows the mask and wires the close buttons. Otherwise it requires a
 * Cinemachine preset camera. It then enables only the box root matching the model's type. Close
 * undoes these steps. _showInWindow together with keepInWindow lets a windowed box ignore a hide
 * request.
 */
using System;
using System.Threading.Tasks;
using Components.Cam;
using Components.DataCenter;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;
namespace Components.Prop.View {

    public class TreasureBoxView : ModelingView<TreasureBoxView.Model> {

        /// <summary>
        /// Values index boxRoots, so the array order must match this enum.
        /// </summary>
        public enum Type {
            BlindBox,
            ChooseBox,
        }

        [Serializable]
        public class Model {
            public bool show;
            public bool keepInWindow;
            public Type type;
            public bool activeInWindow;
            public string description;
            public Action OnClose;
        }
        
        [SerializeField]
        private Camera activeCamera;
        [SerializeField]
        private Cinemachine.CinemachineVirtualCamera cam;
        [SerializeField]
        private CameraPresetType camType;
        [SerializeField]
        private GameObject[] boxRoots;
        [SerializeField]
        private GameObject maskCanvas;
        [SerializeField]
        private FlagView[] closeBtns;
        [SerializeField]
        public FlagView description;
        [SerializeField]
        public GraphicRaycaster[] graphicRaycasters;
        /// <summary>
        /// A new CameraWithId is built on each read from camType with preset index 0 and cam.
        /// </summary>
        private CameraWithId Cid => new CameraWithId(new CameraPreset(camType, 0), cam);
        private bool _showInWindow;
        
        public override Task UpdateView(Model model) {
            if (!model.show) {
                // Closes unless a window is showing and the model asks to keep it: only
                // _showInWindow true with keepInWindow true leaves the box open.
                if (!_showInWindow || !model.keepInWindow) {
                    Close();
                }
                return Task.CompletedTask;
            }
            
            if (model.activeInWindow) {
                // If the manager refuses the camera, nothing is shown and raycasters and mask stay
                // untouched.
                if (!CameraManager.CurrentInstance.SetActiveCamera(activeCamera)){
                    return Task.CompletedTask;
                }
                App.graphicRaycasterHub.DisabledRaycasters(true, graphicRaycasters);
                
                maskCanvas.SetActive(true);
                _showInWindow = true;
                // Close runs before the model's OnClose.
                closeBtns.ForEach(btn => btn.SetSingleListener(() => {
                    Close();
                    model.OnClose?.Invoke();
                }));
            } else {
                CameraManager.CurrentInstance.Require(Cid);
            }

            gameObject.SetActive(true);
            // The window camera object is active only in window mode.
            activeCamera.gameObject.SetActive(model.activeInWindow);
            description.Show(model.description);
            boxRoots.ForEach(go => {
                go.SetActive(false);
            });
            // The box root is chosen by enum position; for example, ChooseBox enables boxRoots[1].
            boxRoots[(int) model.type].SetActive(true);
            return Task.CompletedTask;
        }

        private void Close() {
            _showInWindow = false;
            gameObject.SetActive(false);
            maskCanvas.SetActive(false);
            CameraManager.CurrentInstance.Dispose(Cid);
            // Raycasters are restored only while this view's camera is still the active one, so
            // another view's active camera is left alone.
            if (CameraManager.CurrentInstance.CurrentActiveCamera == activeCamera) {
                CameraManager.CurrentInstance.CleanActiveCamera();
                App.graphicRaycasterHub.RestoreRaycasters();
            }
        }
    }
}
