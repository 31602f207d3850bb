/*
 * Landscape screens come first (0 to 2), then the matching portrait ones (3 to 5), each in phone,
 * tablet, PC order.
 */
namespace Components.Layout.Responsive
{
    /// <summary>
    /// 设备屏幕
    /// </summary>
    public enum DeviceScreen
    {
        SmartphoneLandscape,

        TabletLandscape,

        PCLandscape,

        SmartphonePortrait,

        TabletPortrait,

        PCPortrait,
    }
}
