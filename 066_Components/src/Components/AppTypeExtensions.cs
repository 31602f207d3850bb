/*
 * Maps an AppType to the AppType whose preprocess logic it should run. NORNERIO_HEBIAN and
 * NORNERIO_HXLY fold into NORNERIO, and every other value maps to itself.
 */
using Common;

/// <summary>
/// 用于Mono组件，非业务
/// </summary>
namespace Components
{
    public static class AppTypeExtensions
    {
        //在游戏代码逻辑中用此方法预分析AppType
        //表示游戏应该去执行哪一套Preprocess逻辑
        public static AppType ToPreprocessAppType(this AppType appType)
        {
            switch (appType)
            {
                case AppType.NORNERIO_HEBIAN:
                case AppType.NORNERIO_HXLY:
                    return AppType.NORNERIO;
                default:
                    return appType;
            }
        }
    }
}
