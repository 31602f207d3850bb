/*
 * Shows a text hyperlink by publishing a TextHyperlinkView model built from its text. It returns
 * the link once the publish completes.
 */
using Components.Prop;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;

namespace Components.HyperlinkOpeners
{
    public class TextHyperlinkOpener : AHyperlinkOpener<TextHyperlink>
    {
        private readonly IPub _viewOpener;

        public TextHyperlinkOpener(IPub viewOpener)
        {
            _viewOpener = viewOpener;
        }

        public override async Task<TextHyperlink> OpenAsync(TextHyperlink hyperlink)
        {
            // Only the link's text is passed on to the view model.
            await _viewOpener.Publish(new TextHyperlinkView.Model(hyperlink.text));
            return hyperlink;
        }

    }
}
