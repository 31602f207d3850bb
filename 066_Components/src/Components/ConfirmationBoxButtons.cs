/*
 * Button sets a confirmation box can have, YesNo being zero.
 */
using Components.Layout.Responsive;

namespace Components
{
    /// <summary>
    /// 确认框按钮样式
    /// </summary>
    public enum ConfirmationBoxButtons
    {
        YesNo,
        YesClose,
        Yes,
        YesNoClose,
    }
}
