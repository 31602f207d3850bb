/*
 * Opens H5 mini game hyperlinks by delegating to the web view host, and builds such links from
 * Clojure map data by reading keyword fields. OpenAsync returns the same hyperlink when ShowAsync
 * reports success and null otherwise, so callers can tell a failed open from a successful one.
 */
using System.Threading.Tasks;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink;
using clojure.lang;

namespace Components.H5MiniGame
{
    public class H5MiniGameHyperlinkOpener : AHyperlinkOpener<H5MiniGameHyperlink>
    {
        private static readonly Keyword KeyUrl = Clj.Keyword("url");
        private static readonly Keyword KeyTitle = Clj.Keyword("title");
        private static readonly Keyword KeyShowToolbar = Clj.Keyword("show-toolbar");
        private static readonly Keyword KeyCloseWhenBack = Clj.Keyword("close-when-back");

        public override async Task<H5MiniGameHyperlink> OpenAsync(H5MiniGameHyperlink hyperlink)
        {
            var opened = await H5MiniGameWebViewHost.ShowAsync(hyperlink);
            return opened ? hyperlink : null;
        }

        /// <summary>
        /// Fails with the error "missing url" and a null hyperlink when url is absent or empty. The
        /// other fields are optional: Title stays null, and the flags fall back to false and true,
        /// matching the field defaults on H5MiniGameHyperlink.
        /// </summary>
        public static bool TryCreateFromLegacy(object cljLink, out H5MiniGameHyperlink hyperlink, out string error)
        {
            hyperlink = null;
            error = null;

            var url = ClojureObjectConverter.Get(cljLink, KeyUrl)?.CastString(null);
            if (string.IsNullOrEmpty(url))
            {
                error = "missing url";
                return false;
            }

            hyperlink = new H5MiniGameHyperlink
            {
                Url = url,
                Title = ClojureObjectConverter.Get(cljLink, KeyTitle)?.CastString(null),
                ShowToolbar = GetBool(cljLink, KeyShowToolbar, false),
                CloseWhenBack = GetBool(cljLink, KeyCloseWhenBack, true),
            };

            return true;
        }

        /// <summary>
        /// A missing key yields defaultValue, and a present value is cast with that same default as
        /// its fallback.
        /// </summary>
        private static bool GetBool(object cljLink, Keyword key, bool defaultValue)
        {
            var value = ClojureObjectConverter.Get(cljLink, key);
            return value != null ? value.CastBool(defaultValue) : defaultValue;
        }
    }
}
