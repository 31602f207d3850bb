/*
 * A hyperlink with no fields of its own, typed as HyperlinkType.TrashTalk.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class TrashTalkHyperlink : AHyperlink {
        public TrashTalkHyperlink() {
            Type = HyperlinkType.TrashTalk;
        }
    }
}
