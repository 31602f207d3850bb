/*
 * Serializable package button states: None at zero, then empty, available, expiring and new-prop.
 */
using System;

namespace Components.Prop.View
{
    /// <summary>
    /// 背包按钮状态
    /// </summary>
    [Serializable]
    public enum PropertyPackageBtnStatus
    {
        None,
        EmptyPackage,
        HasAvailableProp,
        PropWillBeExpiredQuickly,
        NewPropEnter,
    }
}
