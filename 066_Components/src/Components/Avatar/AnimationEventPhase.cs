/*
 * Three animation phases, start, complete and kill, numbered 0 to 2.
 */
using UnityEngine;

namespace Components.Avatar
{
    /// <summary>
    /// 动画事件阶段
    /// </summary>
    public enum AnimationEventPhase
    {
        OnStart,
        OnComplete,
        OnKill,
    }
}
