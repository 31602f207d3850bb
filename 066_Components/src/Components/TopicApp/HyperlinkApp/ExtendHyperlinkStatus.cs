/*
 * Decides whether a hyperlink carries state that must later be reset. Only an
 * EmotionAtmosphereHyperlink yields a reset hyperlink, and the statefulness of links and open
 * actions both follow from that.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.TopicApp.HyperlinkApp
{
    public static class ExtendHyperlinkStatus
    {
        public static IHyperlink GetResetStatusHyperlink(this IHyperlink hyperlink)
        {
            if (hyperlink is EmotionAtmosphereHyperlink)
                return new EmotionAtmosphereHyperlink
                {
                    EmotionAtmosphereId = (EmotionAtmosphereId)(-1)
                };
            return null;
        }

        public static bool IsStateful(this IHyperlink hyperlink)
            => hyperlink.GetResetStatusHyperlink() != null;

        /// <summary>
        /// Only Open actions count; any other action type is never stateful.
        /// </summary>
        public static bool IsStateful(this HyperlinkAction a)
            => a.ActionType == HyperlinkActionType.Open && IsStateful(a.Hyperlink);
    }
}
