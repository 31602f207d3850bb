/*
 * Shows the prop store as a seed selector that is limited to the seeds listed in the hyperlink.
 * The store controller is looked up once, in the constructor, from the global scene controller; it
 * is null when that lookup does not return a GlobalSceneController.
 */
using Components.GlobalScene;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UniRx;
using System.Linq;
using System.Threading.Tasks;

namespace Components.HyperlinkOpeners
{
    public class SeedSelectorHyperlinkOpener : AHyperlinkOpener<SeedSelectorHyperlink>
    {
        readonly PubSub _pubSub;

        readonly PropStoreCtrler _propStoreCtrler;

        public SeedSelectorHyperlinkOpener(PubSub pubSub)
        {
            _pubSub = pubSub;

            var globalSceneController = App.controllerHub.GetOrCreateSceneController(SceneType.GlobalDefault) as GlobalSceneController;
            _propStoreCtrler = globalSceneController?.PropStoreCtrler;
        }

        public override async Task<SeedSelectorHyperlink> OpenAsync(SeedSelectorHyperlink hyperlink)
        {
            if (hyperlink?.ShowSeedIds == null) return hyperlink;

            // Sorts the hyperlink's own array in place by ascending weight before the ids are
            // synced; for example, weights 3, 1, 2 become 1, 2, 3. Null seeds are then dropped,
            // and every seed shown goes under a single page name.
            System.Array.Sort(hyperlink.ShowSeedIds,
                (s1, s2) => s1.Weight.CompareTo(s2.Weight));

            var seeds = (await App.dataUpdater.MakeSureSeedsSync(hyperlink.ShowSeedIds.Select(s => s.SeedId)).ToTask())
                .Where(s => s != null);

            await _propStoreCtrler.Show(new PropStoreCtrler.Option()
            {
                ForceShowSeeds = seeds,
                SeedShowcaseType = Components.Prop.SeedShowcaseType.SeedSelector,
                GetSeedPageNames = _ => new[] { "其他" }
            }).ToTask();

            return hyperlink;
        }
    }
}
