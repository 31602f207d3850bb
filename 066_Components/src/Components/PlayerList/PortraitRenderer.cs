/*
 * Shows a user's 3D avatar as a portrait. Each renderer creates one AvatarPlayer under a shared
 * persistent root and moves it to its own spot far from the scene. It then refreshes the avatar
 * with the user's props and points the UI3DRenderer at the chosen point of interest. Showing the
 * same info object again does nothing, and Destroy detaches the display and destroys the avatar.
 */
using Components.Avatar;
using Components.User;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityEngine;

namespace Components.PlayerList
{
    public class PortraitRenderer : MonoBehaviour, UI.PlayerList.IPortraitRenderer
    {
        /// <summary>
        /// The last info shown, compared by reference to skip repeated refreshes.
        /// </summary>
        private UserPropInfo _cacheInfo;

        /// <summary>
        /// Hands out positions on a grid inside a box centered at basePos with a half-size of 1000
        /// on each axis, stepping by safeArea so avatars stay apart.
        /// </summary>
        private class CharacterPlacer
        {
            private Vector3 safeArea;
            private Bounds border;

            public CharacterPlacer(Vector3 safeArea, Vector3 basePos)
            {
                this.safeArea = safeArea;
                border.center = basePos;
                border.extents = limit;
                curPos = border.min;
            }

            private readonly static Vector3 limit = new(1000f, 1000f, 1000f);
            Vector3 curPos;

            /// <summary>
            /// Steps x first. Past the box's max x, x wraps to min x and y steps, and y carries
            /// into z the same way, with z wrapping back to min. With the shared placer (center
            /// 5000, step 20), the first call gives (4020, 4000, 4000), and the 101st wraps to
            /// (4000, 4020, 4000).
            /// </summary>
            public Vector3 GetPlace()
            {
                curPos.x += safeArea.x;
                if (curPos.x > border.max.x)
                {
                    curPos.x = border.min.x;
                    curPos.y += safeArea.y;
                    if (curPos.y > border.max.y)
                    {
                        curPos.y = border.min.y;
                        curPos.z += safeArea.z;
                        if (curPos.z > border.max.z)
                        {
                            curPos.z = border.min.z;
                        }
                    }
                }

                return curPos;
            }
        }

        /// <summary>
        /// Shared by every PortraitRenderer, so each new avatar takes the next grid position.
        /// </summary>
        private static CharacterPlacer sChrPlacer = new(Vector3.one * 20f, Vector3.one * 5000f);

        #region 角色实例

        private static Transform sChrRoot;

        /// <summary>
        /// Created on first access and kept across scene loads; it is created again if it has been
        /// destroyed.
        /// </summary>
        private static Transform ChrRoot
        {
            get
            {
                if (sChrRoot != null) return sChrRoot;
                sChrRoot = new GameObject("PortraitAvatarsRoot").transform;
                Object.DontDestroyOnLoad(sChrRoot);
                return sChrRoot;
            }
        }

        #endregion

        private AvatarPlayer _cachePlayer;
        [SerializeField] private AvatarPlayer playerPrefab;
        [SerializeField] private UI.UI3DRenderer display;
        [SerializeField] private AvatarPoi.Interest followPoi;

        public void Show(UserPropInfo info)
        {
            // A reference check: a different object holding equal data still refreshes.
            if (info == _cacheInfo) return;
            _cacheInfo = info;

            if (_cachePlayer == null)
            {
                // The avatar is created once and reused for later users; only its spawn listener
                // and position are set here.
                _cachePlayer = Instantiate(playerPrefab, ChrRoot);

                AvatarPlayerEvent complete = _cachePlayer.OnSpawnComplete;
                // Clearing first makes this handler the only spawn listener; it turns off light
                // probes on each spawned character's skinned mesh.
                complete.RemoveAllListeners();
                complete.AddListener((_, chr, __) =>
                {
                    var r = chr.GetComponent<SkinnedMeshRenderer>();
                    SetRendererProperties(r);
                });

                _cachePlayer.transform.position = sChrPlacer.GetPlace();
            }
            _cachePlayer.Refresh(info);
            display.runtimeTargetObj = _cachePlayer.poi[followPoi];
        }

        public void Destroy()
        {
            display.runtimeTargetObj = null;
            if (_cachePlayer != null)
            {
                // After this, _cachePlayer compares equal to null under Unity's check, so a later
                // Show for new info creates a new avatar.
                Destroy(_cachePlayer.gameObject);
            }
        }

        void SetRendererProperties(SkinnedMeshRenderer renderer){
            renderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
        }
    }
}
