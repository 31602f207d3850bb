/*
 * Payment helpers that read an in-app-purchase product id from a property seed and test a pay
 * channel against a static channel set.
 */
namespace Components.Pay
{
    using System.Collections.Generic;

    using Nornerio.CoreData.Pay;
    using Nornerio.CoreData.Prop;

    public static class ChannelExtension
    {
        private static readonly HashSet<PayChannel> iapMap = new HashSet<PayChannel>();

        /// <summary>
        /// A null seed, or a null or empty seedIapProductId, gives an empty string, never null.
        /// </summary>
        public static string GetIapProductId(this PropertySeed seed, PayChannel channel)
        {
            if (seed == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(seed.seedIapProductId))
            {
                return seed.seedIapProductId;
            }

            return string.Empty;
        }

        public static bool IsIapChannel(this PayChannel channel)
        {
            return iapMap.Contains(channel);
        }
    }
}
