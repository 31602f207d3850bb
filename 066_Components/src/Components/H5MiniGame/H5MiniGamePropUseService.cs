/*
 * Turns a backend price seed into price info for the mini game page, and spends that seed when the
 * page asks. GetHostPropInfosAsync fetches the single allowed seed and formats its price two ways:
 * plain text, and a label with a unit suffix. UseBySeedAsync checks the requested id against the
 * same constant, fetches the seed again and buys it. Every outcome is returned as a Result with a
 * short reason code, and backend exceptions are inspected by reflection to tell a balance or
 * ownership refusal from other failures.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using Components.PropSystem;
using Nornerio.CoreData.Prop;

namespace Components.H5MiniGame
{
    public static class H5MiniGamePropUseService
    {
        /// <summary>
        /// The only seed id UseBySeedAsync accepts and the only one GetHostPropInfosAsync
        /// describes.
        /// </summary>
        public const string CostSeedId = "h5-mjcpg-cost";

        internal static async Task<H5MiniGameHostPropInfo[]> GetHostPropInfosAsync()
        {
            var seed = await UniRx.TaskObservableExtensions.ToTask(App.dataUpdater.GetOrSyncSeed(CostSeedId, PropServiceId.Backend));
            // A missing seed yields an empty array rather than null, so callers see zero entries.
            if (seed == null)
            {
                return new H5MiniGameHostPropInfo[0];
            }

            return new[]
            {
                new H5MiniGameHostPropInfo
                {
                    SeedId = seed.seedId,
                    Price = seed.seedPrice,
                    PriceType = seed.seedPriceType.ToString(),
                    PriceText = FormatPriceText(seed),
                    PriceLabel = FormatPriceLabel(seed)
                }
            };
        }

        public static async Task<Result> UseBySeedAsync(string seedId)
        {
            // Any id other than CostSeedId is refused before any backend call.
            if (!IsAllowedSeed(seedId))
            {
                return Result.Fail("invalid-seed");
            }

            try
            {
                var seed = await UniRx.TaskObservableExtensions.ToTask(App.dataUpdater.GetOrSyncSeed(seedId, PropServiceId.Backend));
                if (seed == null)
                {
                    return Result.Fail("invalid-seed");
                }

                // A null prop without an exception is reported as server-error, the same as an
                // unrecognised exception.
                var prop = await UniRx.TaskObservableExtensions.ToTask(App.dataUpdater.BuyProp(seed, null));
                return prop == null ? Result.Fail("server-error") : Result.Success();
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
                // Exceptions never escape: each is logged, then one of the four reasons in
                // IsPropUnavailableError becomes insufficient and anything else becomes
                // server-error.
                return Result.Fail(IsPropUnavailableError(e) ? "insufficient" : "server-error");
            }
        }

        private static bool IsAllowedSeed(string seedId)
        {
            return string.Equals(seedId, CostSeedId, StringComparison.Ordinal);
        }

        private static string FormatPriceLabel(PropertySeed seed)
        {
            // A non-empty priceDescription wins over both the zero-price case and the type-based
            // formatting.
            if (!string.IsNullOrEmpty(seed.priceDescription))
            {
                return seed.priceDescription;
            }

            if (seed.seedPrice == 0)
            {
                return "免费";
            }

            switch (seed.seedPriceType)
            {
                case SeedPriceType.Money:
                    // Money prices are divided by 100 and printed with at most two decimals in
                    // invariant culture, so 1250 gives 12.5 and 1200 gives 12, followed by a fixed
                    // suffix.
                    return (seed.seedPrice / 100d).ToString("0.##", CultureInfo.InvariantCulture) + "元";
                case SeedPriceType.Wuxing:
                    return seed.seedPrice + "悟性";
                case SeedPriceType.Gem:
                    return seed.seedPrice + "钻石";
                // Unknown price types fall back to the bare number.
                default:
                    return seed.seedPrice.ToString();
            }
        }

        private static string FormatPriceText(PropertySeed seed)
        {
            if (!string.IsNullOrEmpty(seed.priceDescription))
            {
                return seed.priceDescription;
            }

            if (seed.seedPrice == 0)
            {
                return "免费";
            }

            // Unlike FormatPriceLabel, no unit suffix is added: 1250 of type Money gives 12.5, and
            // other types give the raw number.
            if (seed.seedPriceType == SeedPriceType.Money)
            {
                return (seed.seedPrice / 100d).ToString("0.##", CultureInfo.InvariantCulture);
            }

            return seed.seedPrice.ToString();
        }

        private static bool IsPropUnavailableError(Exception error)
        {
            var reason = GetErrorReason(error);
            return reason == "gemNotEnough"
                || reason == "balanceNotEnough"
                || reason == "notOwner"
                || reason == "statusNotOk";
        }

        private static string GetErrorReason(Exception error)
        {
            // Reads a public instance field named resp on the exception, then a public field
            // errorReason on that object. A missing field or a null value at any step gives null,
            // which matches none of the reasons above.
            var respField = error?.GetType().GetField("resp", BindingFlags.Instance | BindingFlags.Public);
            var resp = respField?.GetValue(error);
            var reasonField = resp?.GetType().GetField("errorReason", BindingFlags.Instance | BindingFlags.Public);
            return reasonField?.GetValue(resp)?.ToString();
        }

        /// <summary>
        /// Outcome handed back to the page: Ok true with a null Reason on success, or Ok false with
        /// a reason code.
        /// </summary>
        public struct Result
        {
            public readonly bool Ok;
            public readonly string Reason;

            private Result(bool ok, string reason)
            {
                Ok = ok;
                Reason = reason;
            }

            public static Result Success()
            {
                return new Result(true, null);
            }

            public static Result Fail(string reason)
            {
                return new Result(false, reason);
            }
        }
    }
}
