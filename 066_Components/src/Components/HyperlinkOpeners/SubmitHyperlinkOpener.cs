/*
 * Handles a submit hyperlink by publishing a TextInputView model with submit set to true. It
 * returns the same hyperlink once that publish has completed.
 */
using Nornerio.Bamboo.PubSub;
using Components.ServerEvent.View;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;

namespace Components.HyperlinkOpeners
{
    public class SubmitHyperlinkOpener : AHyperlinkOpener<SubmitHyperlink>
    {
        private readonly IPub _viewOpener;

        public SubmitHyperlinkOpener(IPub viewOpener)
        {
            _viewOpener = viewOpener;
        }

        public override async Task<SubmitHyperlink> OpenAsync(SubmitHyperlink hyperlink)
        {
            // None of the hyperlink's fields are read. Only the submit flag is sent.
            await _viewOpener.Publish(new TextInputView.Model { submit = true });
            return hyperlink;
        }
    }
}
