using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 打开选币页面，只列出 ShowSeedIds 中的商品
    /// </summary>
    public class SeedSelectorHyperlink : AHyperlink {
        public class ShowSeed {
            [CommField("show-seed/id")]
            public string SeedId;

            [CommField("show-seed/weight")]
            public int Weight;
        }

        [CommField("seed-selector/show-seeds")]
        public ShowSeed[] ShowSeedIds;

        public SeedSelectorHyperlink() {
            Type = HyperlinkType.SeedSelector;
        }
    }
}
