/*
 * A hyperlink with no fields of its own, typed as HyperlinkType.Submit.
 */
namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class SubmitHyperlink : AHyperlink {
        public SubmitHyperlink() {
            Type = HyperlinkType.Submit;
        }
    }
}
