/*
 * Where the OK button sits in a two-button popup, left being zero.
 */
namespace Components
{
    /// <summary>
    /// 工具弹窗左右2个按钮布局
    /// </summary>
    public enum ButtonLayoutType
    {
        OKButtonOnLeft,
        OKButtonOnRight,
    }
}
