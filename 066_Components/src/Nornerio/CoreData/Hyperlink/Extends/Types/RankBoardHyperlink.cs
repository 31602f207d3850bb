using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    /// <summary>
    /// 榜单
    /// </summary>
    public class RankBoardHyperlink : AHyperlink {
        [CommField("rank/id")]
        public string rankId;

        public RankBoardHyperlink() {
            Type = HyperlinkType.RankBoard;
        }
    }
}
