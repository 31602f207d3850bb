/*
 * Carries delegated-play state. It holds either a per-seat isDelegated array or, for simpler
 * callers, a single isDelegate flag with a view index, plus the cancel button's callback.
 */
using System;
using UnityEngine;
using GameBase;

namespace Common
{
    /// <summary>
    /// 托管玩法模型
    /// </summary>
    [Serializable]
    [EventQueueMessage("", "game.common")]
    public class DelegatePlayingModel
    {
        /// <summary>
        /// 是否托管玩法
        /// </summary>
        public bool[] isDelegated;

        public DelegatePlayingModel() {}

        public DelegatePlayingModel(bool isDelegate, int viewIdx = 0, Action onCancel = null)
        {
            this.isDelegate = isDelegate;
            this.viewIdx = viewIdx;
            this.onCancel = onCancel;
        }

        /// <summary>
        /// 取消按钮的回调
        /// </summary>
        public Action onCancel;

        /// <summary>
        /// 判断托管玩法是否生效
        /// </summary>
        public bool IsSelfDelegated
        {
            get
            {
                // Without a per-seat array, the single flag only counts for view index 0:
                // isDelegate true with viewIdx 2 gives false. Once the array has entries, element
                // 0 decides and isDelegate is ignored. The two-argument constructor leaves the
                // array null, so its values always go through this fallback.
                if (isDelegated == null || isDelegated.Length == 0)
                {
                    return viewIdx == 0 ? isDelegate : false;
                }

                return isDelegated[0];
            }
        }

        /// <summary>
        /// 显示视图的位置（如果有）
        /// </summary>
        public int viewIdx;

        /// <summary>
        /// 是否托管
        /// </summary>
        public bool isDelegate;
    }
}
