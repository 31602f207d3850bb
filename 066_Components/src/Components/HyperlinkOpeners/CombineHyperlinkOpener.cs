/*
 * Opens every child hyperlink through the opener hub without awaiting them, then completes at once
 * with the combined link.
 */
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners
{
	public class CombineHyperlinkOpener:AHyperlinkOpener<CombineHyperlink>
	{
		public override Task<CombineHyperlink> OpenAsync(CombineHyperlink hyperlink)
		{
			hyperlink.Hyperlinks.ForEach(h=>App.openerHub.OpenAsync(h));
			return Task.FromResult(hyperlink);
		}
	}
}
