/*
 * Flies an effect prefab from one seat's avatar point to another seat's avatar or to the main
 * camera. UpdateView picks the target and an animation config from the seats' angle indexes,
 * places flyAnimRoot at the source, spawns the effect under prefabFlyRoot and tweens the root
 * toward the target, then waits flySeconds. The tween is tagged with this view, so a new
 * UpdateView kills the old flight, and its onKill removes the old effect.
 */
using Common;
using Components.AnimationTool;
using Components.UI;
using DG.Tweening;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;
using EffectConfig = Components.InteractiveProp.Scripts.EffectShowTypeConfig;
using AnimationConfig = Components.AnimationTool.TransformAnimationConfig;
using TransformConfig = Components.AnimationTool.TransformConfig;
using Poi = Components.Avatar.AvatarPoi;

namespace Components.UI
{
    /// <summary>
    /// 玩家到玩家、玩家到摄像机动效配置
    /// 其中角度值以摄像机为基准（即：当前摄像机看向某个座位的面前为0头像面朝自己角度为1，类推）
    /// </summary>
    public class FlyEffectBetweenPlayerView : ModelingView<FlyEffectBetweenPlayerView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public int viewSeatIndexFrom = 0;
            public int viewSeatIndexTo = 0;
            /// <summary>
            /// When true, viewSeatIndexTo is ignored and the main camera is the target.
            /// </summary>
            public bool toCamera = false;
            public EffectShowType effectType;
        }

        [System.Serializable]
        public class AnimConfig
        {
            /// <summary>
            /// Angle indexes as returned by TableUtils.ViewSeatToAngleIdx; camera entries match on
            /// angleFrom only.
            /// </summary>
            public int angleFrom;
            public int angleTo;
            public AnimationConfig anim;
        }

        /// <summary>
        /// Point of interest on each avatar used as start and end of the flight.
        /// </summary>
        [SerializeField]
        private Poi.Interest interestPoi = Poi.Interest.Head;

        [SerializeField]
        private float flySeconds;

        [SerializeField]
        private Transform flyAnimRoot;

        [SerializeField]
        private Transform prefabFlyRoot;

        [SerializeField]
        private AnimationConfig defaultPlayerToPlayerAnim;

        [SerializeField]
        private AnimConfig[] playerToPlayerAnims;

        /// <summary>
        /// Target transform config used only for flights to the camera; player-to-player flights
        /// pass null.
        /// </summary>
        [SerializeField]
        private TransformConfig localToCamera;

        [SerializeField]
        private AnimationConfig defaultPlayerToCameraAnim;

        [SerializeField]
        private AnimConfig[] playerToCameraAnims;

        EffectConfig effectShowTypeConfig => EffectConfig.Instance;

        public override async Task UpdateView(Model model)
        {
            Transform from = GetAvatarPoi(model.viewSeatIndexFrom);
            Transform to;
            AnimationConfig animConfig;
            TransformConfig toConfig = null;

            if(model.toCamera)
            {
                to = Components.SingletonSceneMonoBehaviour<Components.Cam.CameraManager>.FindInstance.CurrentMainCamera.transform;
                animConfig = GetPlayerToCameraAnim(model.viewSeatIndexFrom);
                toConfig = this.localToCamera;
            }
            else
            {
                to = GetAvatarPoi(model.viewSeatIndexTo);
                animConfig = GetPlayerToPlayerAnim(model.viewSeatIndexFrom, model.viewSeatIndexTo);
            }

            // Killing here fires the previous flight's onKill, which destroys its effect before
            // the new one is spawned.
            DOTween.Kill(this);
            // The root copies the source's world position and rotation but only its local scale.
            this.flyAnimRoot.position = from.position;
            this.flyAnimRoot.rotation = from.rotation;
            this.flyAnimRoot.localScale = from.localScale;
            GameObject prefab = effectShowTypeConfig.GetItem(model.effectType).appearancePrefab;
            var fly = Object.Instantiate(prefab, this.prefabFlyRoot);

            // flySeconds goes to the tween and is also awaited below, so the returned task ends
            // flySeconds after start.
            animConfig.MoveToDynamicTransform(this.flyAnimRoot, to, this.flySeconds, toConfig)
                .SetId(this)
                .onKill += () =>
                {
                    Object.Destroy(fly);
                };

            await new WaitForSeconds(this.flySeconds);
        }

        AnimationConfig GetPlayerToPlayerAnim(int viewSeatIndexFrom, int viewSeatIndexTo)
        {
            int angleFrom = TableUtils.ViewSeatToAngleIdx(viewSeatIndexFrom);
            int angleTo = TableUtils.ViewSeatToAngleIdx(viewSeatIndexTo);
            // The first entry matching both angles wins. No match, or a match whose anim is null,
            // falls back to the default. Example: angles 1 and 3 with no (1, 3) entry use
            // defaultPlayerToPlayerAnim.
            return playerToPlayerAnims
                .FirstOrDefault(c => c.angleFrom == angleFrom && c.angleTo == angleTo)?
                .anim ?? defaultPlayerToPlayerAnim;
        }

        AnimationConfig GetPlayerToCameraAnim(int viewSeatIndexFrom)
        {
            int angleFrom = TableUtils.ViewSeatToAngleIdx(viewSeatIndexFrom);
            return playerToCameraAnims
                .FirstOrDefault(c => c.angleFrom == angleFrom)?
                .anim ?? defaultPlayerToCameraAnim;
        }

        Transform GetAvatarPoi(int viewSeatIndex)
        {
            // The view seat index indexes Avatars directly, and interestPoi selects the point on
            // that avatar.
            return RoomPlayerAvatar.GetInstance(false)
                .Avatars[viewSeatIndex]
                .poi[interestPoi];
        }
    }
}
