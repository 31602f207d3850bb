/*
 * Pairs an action type with the hyperlink it acts on, in readonly fields; ExtendHyperlinkStatus
 * reads both to decide statefulness.
 */
using Nornerio.CoreData.Hyperlink;
using UniRx;

namespace Components.TopicApp.HyperlinkApp
{
    public class HyperlinkAction
    {
        public readonly HyperlinkActionType ActionType;
        public readonly IHyperlink Hyperlink;

        public HyperlinkAction(HyperlinkActionType actionType, IHyperlink hyperlink)
        {
            ActionType = actionType;
            Hyperlink = hyperlink;
        }
    }
}
