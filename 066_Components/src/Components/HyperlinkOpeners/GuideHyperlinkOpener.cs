/*
 * Opens guide hyperlinks by storing the link in the game archive and then publishing an empty
 * GuidePointViewCtrl model, awaiting that publish before returning the link.
 */
using System;
using System.Threading.Tasks;
using Components.Guide.Scripts;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UI;

namespace Components.HyperlinkOpeners
{
    public class GuideHyperlinkOpener : AHyperlinkOpener<GuideHyperlink>
    {
        private PubSub _pubSub;

        public GuideHyperlinkOpener(PubSub pubsub)
        {
            _pubSub = pubsub;
        }

        public override async Task<GuideHyperlink> OpenAsync(GuideHyperlink hyperlink)
        {
            App.gameArchive.UpdateGuideHyperlink(hyperlink);
            await _pubSub.Publish(new GuidePointViewCtrl.Model());
            return hyperlink;
        }
    }
}
