/*
 * Resolves an in-app purchase product id to a property seed from the backend prop service. The
 * constructor loads a map from product id to seed id out of dynamic config. If that is missing it
 * falls back to operation config and reports the miss. A lookup first scans the loaded seeds for
 * one whose IAP id for the channel matches. If none matches, it maps the id through the table and
 * fetches or syncs that seed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.DataCenter;
using Components.Pay;
using Components.PropSystem;
using Components.TA.Utils;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Unity;

namespace Components.TA.Delegates
{
    [AutoRegister(typeof(IProductSeedDelegate), LifeTimeType = TypeLifeTimeType.Singleton)]
    public class ProductSeedDelegate : IProductSeedDelegate
    {
        private readonly Dictionary<string, string> _productSeedMap;
        private readonly PropService _service;

        public ProductSeedDelegate(GlobalDataCenter db)
        {
            _service = db.PropServices.Get(PropServiceId.Backend);
            _productSeedMap = db.DynamicConfig.GetIn<Dictionary<string, string>>("iap-product-seed-map");
            if (_productSeedMap == null)
            {
                // The ?. operator leaves the map null when operation config is absent. Lookups
                // then skip the map step and report it each time.
                _productSeedMap = db.OperationConfig?.IAPProductSeedMap;
                App.uniReport.ReportStatisticsEvent("DynamicConfig", "iap-product-seed-map", "Null");
            }
        }

        public async Task<PropertySeed> FindSeedByIapProductId(string iapProductId, PayChannel channel)
        {
            var fit = _service.Database.Seeds.Find(kv => kv.Value.GetIapProductId(channel) == iapProductId);
            // When no seed matches, the pair returned has a null Value.
            if (fit.Value != null)
            {
                return fit.Value;
            }

            if (_productSeedMap != null)
            {
                if (!_productSeedMap.TryGetValue(iapProductId, out var productIdV2))
                {
                    // An id that is missing from the map returns null, and nothing is reported.
                    return null;
                }

                try
                {
                    return await _service.GetOrSyncSeed(productIdV2);
                }
                catch (System.Exception e)
                {
                    // A failed fetch or sync is logged and becomes a null result, so the caller
                    // never sees the exception.
                    DebugWrapper.LogException(e);
                    return null;
                }
            }

            App.uniReport.ReportStatisticsEvent("OperationConfig", "IAPProductSeedMap", "Null");
            return null;
        }
    }
}
