using System;

namespace Components.UniShare.Config
{
    /// <summary>
    /// One social platform a delivery channel can share to (AppDeliveryConfig.SocialConfig).
    /// </summary>
    [Serializable]
    public class SocialConfig
    {
    }
}
