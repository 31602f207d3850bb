/*
 * Extends Property with sale data for a purchasable template: seed id, price and price type,
 * in-app product id, a sale window with its start and stop types, and purchase display data.
 * PropOrSeedId returns seedId instead of propId, and Compare orders seeds for listing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    [Serializable]
    public class PropertySeed : Property
    {
        [CommField("seed/id")] public string seedId;
        [CommField("seed/iap-product-id")] public string seedIapProductId;
        [CommField("seed/price")] public long seedPrice;

        [CommField("seed/price-type", SeedPriceType.Wuxing)]
        public SeedPriceType seedPriceType;

        [CommField("seed/sale?")] public bool seedSale;

        /// <summary>
        /// long.MinValue and long.MaxValue are the defaults, giving an unbounded sale window.
        /// </summary>
        [CommField("seed/valid-start", long.MinValue)]
        public long seedValidStart;

        [CommField("seed/valid-stop", long.MaxValue)]
        public long seedValidStop;

        [CommField("seed/valid-stop-description")]
        public string seedValidStopDescription;

        [CommField("seed/start-type", TimeType.Duration)]
        public TimeType startType;

        [CommField("seed/stop-type", TimeType.Duration)]
        public TimeType stopType;

        [CommField("seed/buy-appearance")] public BuyAppearance[] buyAppearance;

        [CommField("seed/price-appearance")] public PropertyAppearance priceAppearance;

        [CommField("seed/price-description")] public string priceDescription;

        public override string PropOrSeedId()
        {
            return this.seedId;
        }

        public static int Compare(PropertySeed x, PropertySeed y)
        {
            // Orders by higher sortIdx first, then by lower seedPrice, then by ordinal seedId;
            // sortIdx 2 for x and 1 for y give -1, so x comes first.
            var ret = y.sortIdx - x.sortIdx;
            if (ret == 0)
            {
                ret = x.seedPrice - y.seedPrice;
            }

            if (ret == 0)
            {
                ret = string.CompareOrdinal(x.seedId, y.seedId);
            }

            return (int) ret;
        }

        public override string ToString()
        {
            // The opening bracket pairs with the closing one from base.ToString().
            return "[seed: id = " + seedId + ", " + base.ToString();
        }
    }
}
