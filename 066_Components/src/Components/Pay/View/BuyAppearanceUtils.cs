/*
 * Turns a product's buy appearances into the list of payment channels to show, driven by the
 * supported channels rather than by the appearances given.
 */
using System;
using System.Linq;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using JetBrains.Annotations;

namespace Components.Pay.View {
    public static class BuyAppearanceUtils {
        public static BuyAppearance[] FilterPayChannel(this BuyAppearance[] buyAppearances, [CanBeNull] PayChannel[] supportPayChannels) {
            supportPayChannels = supportPayChannels ?? Array.Empty<PayChannel>();
            // There is one slot per supported channel, in that order. A channel with no appearance
            // is shown without a tip, and appearances for unsupported channels are dropped.
            BuyAppearance[] realBuyAppearance = new BuyAppearance[supportPayChannels.Length];
            for (var i = 0; i < realBuyAppearance.Length; i++) {
                var buyAppearance = buyAppearances?.FirstOrDefault(b => b.PayChannel == supportPayChannels[i]);
                realBuyAppearance[i] = new BuyAppearance {
                        PayChannel = supportPayChannels[i],
                        IsShow = buyAppearance == null || buyAppearance.IsShow,
                        TipIcon = buyAppearance?.TipIcon,
                        TipText = buyAppearance?.TipText,
                };
            }

            realBuyAppearance = realBuyAppearance.Where(p => p.IsShow).ToArray();
            // Entries with a tip icon sort ahead of those without. Array.Sort is unstable, so tied
            // entries may not keep channel order.
            Array.Sort(realBuyAppearance, static (x, y) =>
                    x.TipIcon == y.TipIcon? 0 : !string.IsNullOrEmpty(y.TipIcon)? 1 : -1);
            return realBuyAppearance;
        }
    }
}
