using UnityEngine;

namespace Components.HighlightEffect.Scripts
{
    public enum OperateType
    {
        /// <summary>
        /// Values are explicit; SimpleShow is 0 and so the default.
        /// </summary>
        SimpleShow = 0, 
        Other = 1,
        /// <summary>
        /// Shown by a click; each hide counts as one showing.
        /// </summary>
        OnClickActive = 2
    }
}
