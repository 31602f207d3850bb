/*
 * Opens the QR-code scan entry by publishing its view model with true, and completes with the same
 * hyperlink after the publish task finishes.
 */
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners
{
    public class ScannerHyperlinkOpenner : AHyperlinkOpener<ScannerHyperlink>
    {
        private IPub _pub;

        public ScannerHyperlinkOpenner(IPub pub)
        {
            _pub = pub;
        }

        public override async Task<ScannerHyperlink> OpenAsync(ScannerHyperlink hyperlink)
        {
            await _pub.Publish(new QRCodeScan.QRCodeEntryViewModel(true));
            return hyperlink;
        }
    }
}
