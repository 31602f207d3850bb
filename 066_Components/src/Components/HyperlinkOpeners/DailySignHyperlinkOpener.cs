/*
 * Opens a daily-sign hyperlink by having the injected DailySignController push its daily sign to
 * the view, then returns the same link.
 */
using Components.Prop3D.Scripts;

namespace Components.HyperlinkOpeners
{
    using System.Threading.Tasks;
    using Nornerio.CoreData.Hyperlink;
    using Nornerio.CoreData.Hyperlink.Extends.Types;

    public class DailySignHyperlinkOpener : AHyperlinkOpener<DailySignHyperlink>
    {
        private DailySignController _ctrl;

        public DailySignHyperlinkOpener(DailySignController ctrl)
        {
            _ctrl = ctrl;
        }

        public override Task<DailySignHyperlink> OpenAsync(DailySignHyperlink hyperlink)
        {
            _ctrl.PushDailySignToView();
            // The task is already completed, so awaiting callers resume at once.
            return Task.FromResult(hyperlink);
        }
    }
}
