using UnityEngine;

namespace Components.ScreenShot
{
    /// <summary>
    /// TransferProp is 0 and is the default when no kind is given.
    /// </summary>
    public enum ScreenshotImageType
    {
        /// <summary>
        /// 转赠道具的截图
        /// </summary>
        TransferProp,
        /// <summary>
        /// 1080p的截图
        /// </summary>
        Screenshot,
    }

}
