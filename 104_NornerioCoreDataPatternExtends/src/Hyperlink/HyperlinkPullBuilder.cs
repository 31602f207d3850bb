/*
 * Builds an Edn selection: a long list of hyperlink-related attribute names made from strings with
 * ToKw. Nested structures, such as share content, seed selector entries, position, server table
 * and the locate-seed type, are KwMap entries that pair an attribute with a nested vector. Three
 * attributes, operation/click, avatar-anim/interaction-object and hyperlink/hyperlinks, hold
 * further hyperlinks and reuse the same list recursively. A depth cap keeps that recursion finite.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Hyperlink;
using static Nornerio.CoreData.Hyperlink.Extends.Types.EffectShowHyperlink;
using static Nornerio.CoreData.Hyperlink.Extends.Types.ShareHyperlink;
using Nornerio.CoreData.Prop;
using Zalnotia;

namespace Nornerio.CoreData.Pattern.Extends.Hyperlink
{
    
    /// <summary>
    /// Stateless; each call builds a new selection.
    /// </summary>
    public static class HyperlinkPullBuilder
    {
        
        /// <summary>
        /// The top level of the selection is depth 0.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Edn[] BuildEdnPullContent()
        {
            return BuildEdnPullContent(0);
        }

        /// <summary>
        /// Depths 0 and 1 return the full list, and the three self-nesting entries at depth 1 call
        /// depth 2, which returns an empty array. So a top-level hyperlink and hyperlinks nested
        /// one level inside it get every key, while a hyperlink nested two levels down is selected
        /// with an empty vector.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private static Edn[] BuildEdnPullContent(int deepIndex)
        {
            // Without this cap each full list would build three more full lists forever, ending in
            // a stack overflow.
            if (deepIndex > 1)
            {
                return Array.Empty<Edn>();
            }
            // The array is rebuilt on each call. One top-level call builds one full list at depth
            // 0, three full lists at depth 1 and nine empty arrays at depth 2.
            return new []
            {
                "hyperlink/type".ToKw(),
                "hyperlink/audio".ToKw(),
                "hyperlink/text".ToKw(),
                "hyperlink/url".ToKw(),
                "hyperlink/show-type".ToKw(),
                "hyperlink/closeable".ToKw(),
                "user/avatar-gender".ToKw(),
                "game/type".ToKw(),
                "server/name".ToKw(),
                "prop/id".ToKw(),
                "seed/id".ToKw(),
                "user/name".ToKw(),
                "type/name".ToKw(),
                "reward/type".ToKw(),
                "game-skill/type".ToKw(),
                "match-three-effect/reduce-time".ToKw(),
                "interactive/duration".ToKw(),
                "interactive/show-effect-type".ToKw(),
                "interactive/type".ToKw(),
                "interactive/agree-text".ToKw(),
                "interactive/disagree-text".ToKw(),
                "interactive/deskmate-available".ToKw(),
                "interactive/auto-accept".ToKw(),
                "effect-show/duration".ToKw(),
                "effect-show/interval".ToKw(),
                "effect-show/type".ToKw(),
                "effect-show/initiator-name".ToKw(),
                "hyperlink/seed-id".ToKw(),
                "hyperlink/guide-button-text".ToKw(),
                "hyperlink/guide-id".ToKw(),
                "trade/id".ToKw(),
                "trade/channel".ToKw(),
                EdnHelper.KwMap("operation/click", Edn.VecOf(BuildEdnPullContent(deepIndex+1))),
                "appearance/body".ToKw(),
                "appearance/container-body".ToKw(),
                "authentication/msg".ToKw(),
                "authentication/btn-msg".ToKw(),
                "authentication/can-cancel".ToKw(),
                "authentication/msg-when-click-cancel".ToKw(),
                "hyperlink/share-delay".ToKw(),
                "share/channel".ToKw(),
                "share/delay".ToKw(),
                EdnHelper.KwMap("share/content", EdnHelper.GeneratePullStr<ShareContent>(false)),
                EdnHelper.KwMap("seed-selector/show-seeds", Edn.VecOf("show-seed/id".ToKw(), "show-seed/weight".ToKw())),
                "emotion-atmosphere/id".ToKw(),
                EdnHelper.KwMap("hyperlink/position", Edn.VecOf("hyperlink/type".ToKw(), "position/type".ToKw(), "seat/index".ToKw())),
                "message/content-text".ToKw(),
                "message/sender-user".ToKw(),
                EdnHelper.KwMap("avatar-anim/interaction-object", Edn.VecOf(BuildEdnPullContent(deepIndex+1))),
                "avatar-anim/user-name".ToKw(),
                "avatar-anim/gesture".ToKw(),
                "avatar-anim/gesture-key".ToKw(),
                "avatar-anim/stance".ToKw(),
                "avatar-anim/stance-key".ToKw(),
                "avatar-anim/emotion".ToKw(),
                "avatar-anim/emotion-key".ToKw(),
                EdnHelper.KwMap("hyperlink/hyperlinks", Edn.VecOf(BuildEdnPullContent(deepIndex+1))),
                "hyperlink/use-default-browser".ToKw(),
                "prop-store/show-seeds".ToKw(),
                "prop-store/delay-show-when-gaming".ToKw(),
                "prop-store/theme".ToKw(),
                "prop-store/pull-data".ToKw(),
                "prop-store/finish-buy-action".ToKw(),
                "hyperlink/expired-at".ToKw(),
                "hyperlink/expired-tip".ToKw(),
                "hyperlink/username".ToKw(),
                EdnHelper.KwMap("hyperlink/locate-seed-type", EdnHelper.GeneratePullStrForSimpleFields<PropType>()),
                "hyperlink/tip".ToKw(),
                EdnHelper.KwMap("server/table", Edn.VecOf(new Edn[]
                    {"table/no".ToKw(), "table/max-round".ToKw()}))
            };
        }
    }
}
