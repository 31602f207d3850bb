/*
 * A hyperlink with no fields, typed by passing HyperlinkType.VersionUpdate to the base
 * constructor.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class VersionUpdateHyperlink : AHyperlink {
        public VersionUpdateHyperlink() : base(HyperlinkType.VersionUpdate) {
        }
    }
}
