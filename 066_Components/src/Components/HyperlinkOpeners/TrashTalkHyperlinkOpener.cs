/*
 * Shows the trash talk UI when a TrashTalkManager instance exists and does nothing otherwise. The
 * hyperlink is returned in both cases.
 */
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Common;

namespace Components.HyperlinkOpeners
{
    public class TrashTalkHyperlinkOpener : AHyperlinkOpener<TrashTalkHyperlink>
    {
        public override Task<TrashTalkHyperlink> OpenAsync(TrashTalkHyperlink hyperlink)
        {
            // Checking HasInstance first means Instance is only used when an instance exists.
            if (TrashTalkManager.HasInstance)
            {
                TrashTalkManager.Instance.Show();
            }

            return Task.FromResult(hyperlink);
        }
    }
}
