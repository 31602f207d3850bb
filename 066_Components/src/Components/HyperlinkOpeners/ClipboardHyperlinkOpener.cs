/*
 * Copies the hyperlink's text to the system clipboard and, when a tip is set, publishes a text
 * view with that tip before completing.
 */
using System.Threading.Tasks;
using Components.Prop;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
    public class ClipboardHyperlinkOpener : AHyperlinkOpener<ClipboardHyperlink>
    {
        private readonly IPub _viewOpener;

        public ClipboardHyperlinkOpener(IPub viewOpener)
        {
            _viewOpener = viewOpener;
        }
	
        public override async Task<ClipboardHyperlink> OpenAsync(ClipboardHyperlink hyperlink)
        {
            SystemAPI.setClipBoard(hyperlink.Text);
            // Only a null tip skips the view; an empty string is still published.
            if(hyperlink.Tip!=null)
                await _viewOpener.Publish(new TextHyperlinkView.Model(hyperlink.Tip));
            return hyperlink;
        }
    }
}
