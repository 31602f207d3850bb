/*
 * Link payload for opening an H5 mini game: the page URL, a title, a toolbar flag, and a
 * back-button flag that defaults to true.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Components.H5MiniGame
{
    public class H5MiniGameHyperlink : IHyperlink
    {
        [CommField("url")]
        public string Url;

        [CommField("title")]
        public string Title;

        [CommField("show-toolbar")]
        public bool ShowToolbar;

        [CommField("close-when-back")]
        public bool CloseWhenBack = true;
    }
}
