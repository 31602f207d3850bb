using Nornerio.CoreData.Authorization;
using System;

/// <summary>
/// 用于Mono组件，非业务
/// </summary>
namespace Components
{
    public static class AppTypeExtension
    {
        /// <summary>
        /// Variants without a mapping throw, so only NORNERIO, LTDDZ and NORNERIO_HXLY may reach this.
        /// </summary>
        public static ThirdOauthAppType ToThirdOauthAppType(this AppType appType)
        {
            switch (appType)
            {
                case AppType.NORNERIO:
                    return ThirdOauthAppType.Nornerio;

                case AppType.LTDDZ:
                    return ThirdOauthAppType.Ltddz;

                case AppType.NORNERIO_HXLY:
                    return ThirdOauthAppType.NornerioHxly;

                default:
                    throw new NotSupportedException("appType 待支持");
            }
        }
    }
}
