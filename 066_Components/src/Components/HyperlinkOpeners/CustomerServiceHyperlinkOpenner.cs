/*
 * Opens customer service through the top bar and completes with the same hyperlink once that call
 * finishes.
 */
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners
{
    public class CustomerServiceHyperlinkOpenner : AHyperlinkOpener<CustomerServiceHyperlink>
    {
        public override async Task<CustomerServiceHyperlink> OpenAsync(CustomerServiceHyperlink hyperlink)
        {
            await Home2.TopBar.OnCustomerService();
            return hyperlink;
        }
    }
}
