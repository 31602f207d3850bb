/*
 * Opens the rank board picture-in-picture view for the link's rankId and returns the link.
 */
using System.Threading.Tasks;
using Components.GlobalScene;
using Components.RankBoard;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners {
	public class RankBoardHyperlinkOpener : AHyperlinkOpener<RankBoardHyperlink> {
		private RankBoardCtrler _rankBoardCtrler;

		public RankBoardHyperlinkOpener(RankBoardCtrler rankBoardCtrler) {
			_rankBoardCtrler = rankBoardCtrler;
		}
		
		public override async Task<RankBoardHyperlink> OpenAsync(RankBoardHyperlink hyperlink)
		{
			_rankBoardCtrler.ShowRankBoardPIP(hyperlink.rankId);
			await Task.CompletedTask;
			return hyperlink;
		}
	}
}
