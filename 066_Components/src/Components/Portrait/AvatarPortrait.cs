/*
 * Renders one avatar into a render texture for UI display. The Avatar property spawns a single
 * avatar from a prefab on first use. Show refreshes that avatar from a UserPropInfo, then aims a
 * camera at one of its points of interest and hands the camera's texture to the view. Stop hides
 * both the avatar and the view. The avatar is kept across scene loads, and the camera and its
 * texture are made here, so OnDestroy removes all three explicitly.
 */
using Cheers;
using Common;
using Components.Avatar;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Components.Portrait {
    public class AvatarPortrait : MonoBehaviour {
        #region 成员

        [SerializeField] private AvatarPlayer avatarWithLightPrefab;
        [SerializeField] private Vector3 avatarPosition = Vector3.one * 1000;
        [SerializeField] private AvatarPoi.Interest followPoi = AvatarPoi.Interest.BodyRoot;
        
        [SerializeField] private RenderTextureViewHandler renderTextureView;
        [SerializeField] private UI.UI3DRenderer.CameraSettings cameraSettings;

        #endregion

        #region 私有成员

        private AvatarPlayer _avatarWithLight;
        private readonly CameraWithRenderTexture _camera = new CameraWithRenderTexture();

        #endregion

        /// <summary>
        /// Creates the avatar on first access. Any listeners already on OnSpawnComplete are cleared
        /// and replaced with one that turns light probes off on the spawned character's
        /// SkinnedMeshRenderer. DontDestroyOnLoad keeps the instance across scene loads, which is
        /// why OnDestroy has to destroy it.
        /// </summary>
        public AvatarPlayer Avatar {
            get {
                if (_avatarWithLight == null) {
                    _avatarWithLight = Instantiate(avatarWithLightPrefab, avatarPosition, Quaternion.identity);
                    var playEvent = _avatarWithLight.OnSpawnComplete;
                    playEvent.RemoveAllListeners();
                    playEvent.AddListener((_, chr, __) => {
                        var smr = chr.GetComponent<SkinnedMeshRenderer>();
                        smr.lightProbeUsage = LightProbeUsage.Off;
                    });
                    DontDestroyOnLoad(_avatarWithLight);
                }
                return _avatarWithLight;
            }
        }

        public void Show(UserPropInfo info, System.Action<AvatarPlayer> refreshComplete = null) {
            void OnRefreshComplete(AvatarPlayer avatarPlayer, GameObject gameObject, AvatarCharacter arg3) {
                refreshComplete?.Invoke(avatarPlayer);
            }

            // The listener is attached only around Refresh and removed right after it, so
            // refreshComplete runs only for spawn-complete events raised before Refresh returns.
            Avatar.OnSpawnComplete.AddListener(OnRefreshComplete);
            Avatar.gameObject.SetActive(true);
            Avatar.Refresh(info, (PropertyReward) null, null, false);
            RefreshCameraAndRender();
            Avatar.OnSpawnComplete.RemoveListener(OnRefreshComplete);
        }

        private void RefreshCameraAndRender() {
            // The camera is re-initialised on every call with the current point of interest and
            // the view's texture size, and its texture is then set on the view.
            _camera.Init(Avatar.poi[followPoi], cameraSettings, renderTextureView.GetRenderTextureSize());
            renderTextureView.SetEnable(true);
            renderTextureView.SetRenderTexture(_camera.RenderTexture);
        }

        [ClickMe]
        public void Stop() {
            Avatar.gameObject.SetActive(false);
            renderTextureView.SetEnable(false);
        }

        private void OnDestroy() {
            if (_avatarWithLight != null) {
                Destroy(_avatarWithLight.gameObject);
            }
            // The camera and its render texture were made here, so they go with the portrait.
            if (_camera.RenderCamera != null) {
                Destroy(_camera.RenderCamera.gameObject);
            }
            if (_camera.RenderTexture != null) {
                Destroy(_camera.RenderTexture);
            }
        }

        #region 测试

        [ClickMe]
        private void TestShow() {
            Show(new UserPropInfo());
        }
        
        [SerializeField] private bool testRuntimeFollow;

        /// <summary>
        /// With testRuntimeFollow set, the camera is rebuilt every frame, so it tracks the avatar's
        /// point of interest as it moves.
        /// </summary>
        private void Update() {
            if (testRuntimeFollow) {
                RefreshCameraAndRender();
            }
        }

        #endregion
    }
}
