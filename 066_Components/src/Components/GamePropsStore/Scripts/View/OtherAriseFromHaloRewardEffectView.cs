/*
 * Plays the rewards that rise from the halo above another player when that player uses a prop.
 * UpdateView looks up the player's avatar from the seat index and then plays each reward in turn.
 * Each reward model is created under rewardParent, then lifted and spun while its name label faces
 * the camera. It is then flown along a Bezier curve toward the avatar's chest together with a
 * trail particle. Rewards play one after another because each is awaited before the next begins,
 * and rewardParent's children are cleared after each. Awake records the start positions that every
 * reward resets to.
 */
using System.Threading.Tasks;
using DG.Tweening;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Components.Avatar;
using Components.Cam;
using Components.Prop;
using Components.Prop.Extension;
using UniRx;
using UnityEngine;
using ViewComponents;
using ViewComponents.Async;

namespace Components.GamePropsStore.Scripts.View
{
    /// <summary>
    /// 于头顶光环发出的道具效果
    /// </summary>
    public class OtherAriseFromHaloRewardEffectView : MonoBehaviour
    {
        [Header("光圈特效")]
        [SerializeField]
        private GameObject circleFx;

        [SerializeField]
        private PropAndRewardObjectConfig propConfig;
        
        [Header("奖励外观创建节点")]
        [SerializeField]
        private Transform rewardParent;
        
        [Header("奖励动画节点")]
        [SerializeField]
        private Transform rewardAnimParent;
        
        [Header("奖励名称文本的父节点")]
        [SerializeField]
        private Transform deskMateRewardNameParent;
        
        [Header("奖励名称文本")]
        [SerializeField]
        private Components.UI.FlagView deskMateRewardName;
        
        [Header("同桌奖励展示移动时长")]
        [SerializeField]
        private float dmMoveUpDuration = 0.3f;
        
        [Header("同桌奖励展示旋转一圈时长")]
        [SerializeField]
        private float dmRotateDuration = 1f;
        
        [Header("同桌奖励展示旋转圈数")]
        [SerializeField]
        private int dmRotateTimes = 4;
        
        [Header("拖尾粒子")]
        [SerializeField]
        private ParticleSystem flyTrailFx;

        [Header("飞行曲线")]
        [SerializeField]
        private NaughtyBezierCurves.BezierCurve3D flyCurve;
        
        [Header("飞行时长")]
        [SerializeField]
        private float flyDuration = 1f;
        
        [Header("飞行音效")]
        [SerializeField]
        private string flyEffectAudioID;

        private Vector3 _flyEffectOriginalPos;
        private Vector3 _rewardAnimParentOriginalPos;

        /// <summary>
        /// Set by UpdateView before any reward plays; FlyEffect reads this avatar's chest point for
        /// the curve.
        /// </summary>
        private Components.Avatar.AvatarPlayer _avatarPlayer;
        
        public async Task UpdateView(Components.ServerEvent.OtherPlayerUsePropViewModel model)
        {
            _avatarPlayer = Common.RoomPlayerAvatar.Instance[(GameBase.TSeatType)model.index];
            gameObject.SetActive(true);
            foreach (var pr in model.model.Property.rewards)
            {
                await PlaySingleDeskMate(pr);
            }

            // Hides the halo ring once every reward has finished.
            circleFx.SetActive(false);
        }

        private void Awake()
        {
            // Captured once so each reward starts from the same place, since the flight moves both
            // of these transforms.
            _flyEffectOriginalPos = flyTrailFx.transform.position;
            _rewardAnimParentOriginalPos = rewardAnimParent.position;
        }

        private async Task<float> PlaySingleDeskMate(PropertyReward pr)
        {
            float ct = 0;
            if (pr.seed != null)
            {
                // Rewards with a seed first sync the latest seed data and build a prop model; the
                // others build a plain reward model.
                var newSeed = await App.dataUpdater.SyncSeed(pr.seed.seedId).ToTask();
                propConfig.CreateProp(newSeed, rewardParent, false);
            }
            else
            {
                propConfig.CreateReward(pr, rewardParent, false);
            }
            
            deskMateRewardName.txtMesh.text = pr.GetName();
            deskMateRewardName.gameObject.SetActive(true);
            circleFx.SetActive(true);
            flyTrailFx.gameObject.SetActive(true);
            // Puts back the positions the previous reward's flight moved, before animating the
            // next reward.
            flyTrailFx.transform.position = _flyEffectOriginalPos;
            rewardAnimParent.position = _rewardAnimParentOriginalPos;
            deskMateRewardNameParent.localPosition = Vector3.zero;
            flyTrailFx.gameObject.SetActive(false);

            Sequence seq = DOTween.Sequence();
            // Moves the reward 5 units along local back over dmMoveUpDuration. The OnUpdate is
            // attached to the whole sequence, so on every frame of the lift and spin the name
            // label follows the reward and turns to the main camera.
            seq.Append(rewardAnimParent.DOLocalMove(Vector3.back * 5, dmMoveUpDuration)
            ).OnUpdate(
                () =>
                {
                    deskMateRewardNameParent.position = rewardAnimParent.position;
                    deskMateRewardNameParent.LookAt(SingletonSceneMonoBehaviour<CameraManager>.CurrentInstance.CurrentMainCamera.transform);
                });

            // Then spins it dmRotateTimes full turns around Z at constant speed; FastBeyond360
            // makes the 360° target count as a full turn rather than no rotation.
            seq.Append(
                rewardAnimParent.DOLocalRotate(Vector3.forward * 360, dmRotateDuration, RotateMode.FastBeyond360).SetEase(Ease.Linear)
                    .SetLoops(dmRotateTimes));
            
            seq.SetId(this);

            // Waits for the sequence's planned length rather than its completion, e.g. 0.3 + 1 × 4
            // = 4.3 s with the defaults.
            await new WaitForSeconds(dmMoveUpDuration + dmRotateDuration * dmRotateTimes);

            ct += dmMoveUpDuration + dmRotateDuration * dmRotateTimes;
            deskMateRewardName.gameObject.SetActive(false);
            flyTrailFx.gameObject.SetActive(true);
            // The trail is moved to where the spin left the reward, so both start their flight
            // from the same point.
            flyTrailFx.transform.position = rewardAnimParent.position;
            flyTrailFx.Play();
            // Both transforms follow the same curve at the same time; each FlyEffect call also
            // plays the fly sound and sets the curve's key point.
            await Task.WhenAll(
                FlyEffect(flyTrailFx.transform),
                FlyEffect(rewardAnimParent)
            );
            ct += flyDuration;
            
            rewardParent.DestroyAllChildren();
            return ct;
        }

        private async Task<float> FlyEffect(Transform flyTrf)
        {
            var time = 0.0f;
            
            App.AudioManager.PlayOneShot(new[] { flyEffectAudioID });
            // Key point 1 of the curve is placed at the target avatar's chest before the flight,
            // so the path bends toward that player.
            flyCurve.KeyPoints[1].Position = _avatarPlayer.poi[AvatarPoi.Interest.Chest].position;
            
            // Samples the curve by the elapsed fraction once per frame while the fraction is at
            // most 1, so the last position set is at or just before the curve end.
            while (time/flyDuration <= 1)
            {
                flyTrf.position = flyCurve.GetPoint(time/flyDuration);
                time += Time.deltaTime;
                await new WaitForEndOfFrame();
            }

            // The returned time slightly exceeds flyDuration, by the final frame's delta.
            return time;
        }
    }
}
