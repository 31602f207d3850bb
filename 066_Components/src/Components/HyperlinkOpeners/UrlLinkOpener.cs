/*
 * Opens a URL hyperlink either in the system browser through Application.OpenURL or in
 * BrowserHelper, as chosen by useDefaultBrowser. It returns the hyperlink immediately, without
 * waiting for the page.
 */
using Components.Browser;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
    public class UrlLinkOpener : AHyperlinkOpener<UrlHyperlink>
    {
        public override Task<UrlHyperlink> OpenAsync(UrlHyperlink hyperlink)
        {
            if (hyperlink.useDefaultBrowser)
            {
                Application.OpenURL(hyperlink.url);
            }
            else
            {
                // A null text is passed as an empty string, and the last argument is always the
                // same fixed string.
                BrowserHelper.OpenURL(hyperlink.url, hyperlink.text ?? "", "返回游戏");
            }

            return Task.FromResult(hyperlink);
        }
    }
}
