/*
 * Stores interaction animation entries and finds the one that belongs to a given animation mix
 * config. TryGetAnimData returns the first entry whose AnimDataCfg counts as the same action under
 * IsSameAction. When that entry has no interaction object shell, it is given the shared default
 * shell. The serializable classes below carry the entry's timing values, its per-character bone
 * attachment targets and the mix config used as the lookup key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.Avatar
{
    /// <summary>
    /// 角色交互动画配置
    /// </summary>
    [CreateAssetMenu(fileName = "AvatarAnimInteractionConfig", menuName = "角色交互动画扩展配置表")]
    public class AvatarInteractionAnimConfig : ScriptableObject
    {
        [SerializeField]
        List<AvatarInteractiveAnimData> _avatarAnimInteractionCfg = new List<AvatarInteractiveAnimData>();
        [SerializeField]
        private AvatarInteractionObjectShell _defaultShell;
        
        /// <summary>
        /// The default shell is written into the stored entry itself, not a copy, so later lookups
        /// of the same entry already see it set.
        /// </summary>
        public bool TryGetAnimData(AvatarAnimMixConfig animMixConfig,out AvatarInteractiveAnimData animData)
        {
            animData =  _avatarAnimInteractionCfg.FirstOrDefault(cfg => IsSameAction(animMixConfig, cfg.AnimDataCfg));
            if (animData == null)
            {
                return false;
            }
            if (animData.InteractionObjectShell == null)
            {
                animData.InteractionObjectShell = _defaultShell;
            }

            return true;
        }

        /// <summary>
        /// Two configs match when neither uses a gesture, or when both do and their gesture and
        /// gestureKey are equal; for example, any two configs with usingGesture false match each
        /// other, so the first non-gesture entry in the list answers every non-gesture lookup.
        /// </summary>
        private bool IsSameAction(AvatarAnimMixConfig a,AvatarAnimMixConfig b)
        {
            if (a == null || b == null)
            {
                return false;
            }

            bool result = true;
            
            result &= a.usingGesture == b.usingGesture; // 都是或者都不是,如果一个使用手势 另一个没有使用手势则不是同一个交互动画

            if (!result)
            {
                return false;
            }

            if (a.usingGesture) // 如果使用了手势 则检测手势是否一致
            {
                result &= a.gesture == b.gesture;
                result &= a.gestureKey == b.gestureKey;
            }
            
            return result;
        }
    }

    [Serializable]
    public class AvatarInteractiveAnimData
    {
        [Header("播放角色动画延时")]
        public float PlayAvatarAnimDelay = 0;
        [Header("播放飞行动画延时")]
        public float PlayFlyAnimDelay = 0;
        [Header("总运动时间")]
        public float TargetMoveDuration = 0;
        [Header("延迟销毁时间")]
        public float DelayToDestroy = 0;
        /// <summary>
        /// Left null in data to mean the config's default shell, which TryGetAnimData fills in on
        /// lookup.
        /// </summary>
        public AvatarInteractionObjectShell InteractionObjectShell = null;
        public List<TargetBoneData> BoneCfg;
        /// <summary>
        /// This is the key that TryGetAnimData compares against; entries whose value is null never
        /// match.
        /// </summary>
        public AvatarAnimMixConfig AnimDataCfg = null;
    }

    [Serializable]
    public class TargetBoneData
    {
        [Header("骨骼节点名称")]
        public string BoneName;
        /// <summary>
        /// Lets the bone target differ per avatar character.
        /// </summary>
        public AvatarCharacter Sex;
        [Header("物体相对骨骼偏移")]
        public Vector3 Offset;
        [Header("物体相对骨骼旋转")]
        public Vector3 LocalEuler;
    }
    
}
