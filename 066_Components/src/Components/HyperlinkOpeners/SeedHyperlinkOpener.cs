/*
 * Opens a seed hyperlink by fetching the seed and then either starting a purchase or showing the
 * seed's panel in the prop store. OpenAsync runs Open inside the exception helper and passes it a
 * network-error message.
 */
using System.Linq;
using System.Threading.Tasks;
using Components.ExceptionUtils;
using Components.GlobalScene;
using Components.Prop;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.HyperlinkOpeners
{
    public class SeedHyperlinkOpener : AHyperlinkOpener<SeedHyperlink>
    {
        private readonly PropStoreCtrler _propStoreCtrler;
        private readonly DataCenter.DataBaseUpdater _dataBaseUpdater;

        public SeedHyperlinkOpener(PropStoreCtrler propStoreCtrler, DataCenter.DataBaseUpdater dataBaseUpdater)
        {
            _propStoreCtrler = propStoreCtrler;
            _dataBaseUpdater = dataBaseUpdater;
        }

        public override async Task<SeedHyperlink> OpenAsync(SeedHyperlink hyperlink)
        {
            return await ExceptionHelper.SafeInvokeAsync<SeedHyperlink>(() => Open(hyperlink), "网络异常");
        }

        public async Task<SeedHyperlink> Open(SeedHyperlink hyperlink)
        {
            // An empty or missing seed id returns null instead of the hyperlink.
            if (string.IsNullOrEmpty(hyperlink.seedId)) return null;

            var seed = await _dataBaseUpdater.GetOrSyncSeed(hyperlink.seedId).ToTask();

            // Buy takes precedence. Otherwise, seeds tagged ShoppingGuide open the panel in
            // shopping-guide mode and all others open it in store mode, both showing the
            // hyperlink's text.
            if (hyperlink.ActionWhenOpen == ActionWhenOpen.Buy)
            {
                _propStoreCtrler.OnBuySeed(seed);
            }
            else if (seed.Appearance.ShowTags.Contains(PropertyShowTag.ShoppingGuide))
            {
                _propStoreCtrler.ShowSeedPanel(seed, PropEffectMode.ShoppingGuide, hyperlink.text, true);
            }
            else
            {
                _propStoreCtrler.ShowSeedPanel(seed, PropEffectMode.Store, hyperlink.text, true);
            }

            return hyperlink;
        }
    }
}
