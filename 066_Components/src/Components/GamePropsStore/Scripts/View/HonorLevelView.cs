/*
 * Displays an honor level as sign objects laid out on an arc around a root transform, then sways
 * that root back and forth. On each appearance update, HonorLevelController.GetLevelSign turns the
 * level into per-type sign counts. The previously spawned signs are destroyed, and new ones are
 * instantiated in Diamond, Crown, Star order, each at the next angular slot. A looping DOTween
 * sequence with the root as its id rotates the root, but only when the arc reaches past the
 * allowed range. That id lets the next update kill the sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Components.HonorLevel;
using Components.Prop;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View
{
    public class HonorLevelView : PropAndRewardObject
    {
        
        [Header("根节点")]
        [SerializeField]
        public Transform starRootGO;
        
        [Header("等级符号")]
        [SerializeField]
        private Components.HonorLevel.LevelSignView[] levelSignPrefab;
        
        
        [Header("符号半径")]
        [SerializeField]
        private float levelSignRadius = 2.35f;

        [Header("符号中心位角度")]
        [SerializeField]
        private float levelSignCenterAngle = 90f;

        [Header("各符号间距角度")]
        [SerializeField]
        private float levelSignAngle = 30f;
        
        [Header("最边的符号需要旋转到的角度")]
        [SerializeField]
        private float levelSignAngleRange = 60f;
        
        [Header("旋转时的速度，单位：度每秒")]
        [SerializeField]
        private float levelSignMoveSpeed = 18f;

        private readonly List<Components.HonorLevel.LevelSignView> spawnedSigns = new List<Components.HonorLevel.LevelSignView>();

        /// <summary>
        /// Spawn order of the sign types; each type's int value indexes both the count array and
        /// levelSignPrefab.
        /// </summary>
        private static readonly LevelSignType[] Sorter =
        {
            LevelSignType.Diamond,
            LevelSignType.Crown,
            LevelSignType.Star,
        };
        
        protected override void UpdateAppr(PropertyAppearance appr)
        {
            GenerateLevelSigns(appr.HonorLevel);
        }

        private void GenerateLevelSigns(long level)
        {
            var signs = Components.HonorLevel.HonorLevelController.GetLevelSign(level);

            // Slot offset that centres the arc: with 3 signs in total it is -1, so the slots fall
            // at -1, 0 and 1 times levelSignAngle around the centre angle.
            float initAngle = -(signs.Sum() - 1) / 2f;
            var k = 0;

            foreach (var oldSign in spawnedSigns)
            {
                if (oldSign != null)
                    Destroy(oldSign.gameObject);
            }
            spawnedSigns.Clear();
            
            foreach (LevelSignType type in Sorter)
            {
                int typeId = (int)type;

                long signCount = signs[typeId];
                for (int i = 0; i < signCount; i++)
                {
                    var sign = Instantiate(levelSignPrefab[(int)type], starRootGO);
                    spawnedSigns.Add(sign);

                    // Angle of slot k in radians. With the default 30° spacing and 90° centre, the
                    // first of three signs sits at (-1×30+90) = 60°. Sin and -Cos then place it on
                    // a circle of levelSignRadius in the XZ plane.
                    float currentAngle = ((k + initAngle) * levelSignAngle + levelSignCenterAngle) * Mathf.Deg2Rad;
                    Vector3 targetPos = new Vector3(Mathf.Sin(currentAngle), 0, -Mathf.Cos(currentAngle)) * levelSignRadius;
                    sign.transform.localPosition = targetPos;
                    
                    //按照类型播放对应出现动画
                    sign.PlayAppearAnim();

                    k++;
                }
            }
            
            // Stops the previous sway and resets the rotation before deciding whether a new sway
            // is needed, so an old loop does not keep running after a level change.
            DOTween.Kill(starRootGO, false);
            starRootGO.localRotation = Quaternion.identity;
            // Extra rotation needed to bring the outermost sign to levelSignAngleRange. With 7
            // signs initAngle is -3, giving 3×30−60 = 30°. With 5 or fewer signs at the defaults
            // the result is zero or less, and the root stays still.
            float targetAngle = -initAngle * levelSignAngle - levelSignAngleRange;
            if (targetAngle <= 0)
                return;
            
            // Swings out to the target, across to the opposite side over twice the time, then back
            // to zero, all at levelSignMoveSpeed degrees per second, looping endlessly.
            float moveTime = targetAngle / levelSignMoveSpeed;
            Sequence seq = DOTween.Sequence();
            seq.SetId(starRootGO);
            seq.Append(starRootGO.DOLocalRotate(new Vector3(0, targetAngle, 0), moveTime, RotateMode.Fast).SetEase(Ease.Linear));
            seq.Append(starRootGO.DOLocalRotate(new Vector3(0, -targetAngle, 0), 2 * moveTime, RotateMode.Fast).SetEase(Ease.Linear));
            seq.Append(starRootGO.DOLocalRotate(new Vector3(0, 0, 0), moveTime, RotateMode.Fast).SetEase(Ease.Linear));
            seq.SetLoops(-1);
        }
    }
}
