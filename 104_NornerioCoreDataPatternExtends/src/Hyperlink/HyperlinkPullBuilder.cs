using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types.EffectShowHyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types.ShareHyperlink;
using Nornerio.CoreData.Pattern.Hyperlink;
using Nornerio.CoreData.Prop;
using Zalnotia;

namespace Nornerio.CoreData.Pattern.Extends.Hyperlink
{
    
    public static class HyperlinkPullBuilder
    {
        
        [ExcludeFromCodeCoverage]
        public static Edn[] BuildEdnPullContent()
        {
            return BuildEdnPullContent(0);
        }

        [ExcludeFromCodeCoverage]
        private static Edn[] BuildEdnPullContent(int deepIndex)
        {
            if (deepIndex > 1)
            {
                return Array.Empty<Edn>();
            }
            return new []
            {
                "hyperlink/type".ParseKw(),
                "hyperlink/audio".ParseKw(),
                "hyperlink/text".ParseKw(),
                "hyperlink/url".ParseKw(),
                "hyperlink/show-type".ParseKw(),
                "hyperlink/closeable".ParseKw(),
                "user/avatar-gender".ParseKw(),
                "game/type".ParseKw(),
                "server/name".ParseKw(),
                "prop/id".ParseKw(),
                "seed/id".ParseKw(),
                "user/name".ParseKw(),
                "type/name".ParseKw(),
                "reward/type".ParseKw(),
                "game-skill/type".ParseKw(),
                "match-three-effect/reduce-time".ParseKw(),
                "interactive/duration".ParseKw(),
                "interactive/show-effect-type".ParseKw(),
                "interactive/type".ParseKw(),
                "interactive/agree-text".ParseKw(),
                "interactive/disagree-text".ParseKw(),
                "interactive/deskmate-available".ParseKw(),
                "interactive/auto-accept".ParseKw(),
                "effect-show/duration".ParseKw(),
                "effect-show/interval".ParseKw(),
                "effect-show/type".ParseKw(),
                "effect-show/initiator-name".ParseKw(),
                "hyperlink/seed-id".ParseKw(),
                "hyperlink/guide-button-text".ParseKw(),
                "hyperlink/guide-id".ParseKw(),
                "trade/id".ParseKw(),
                "trade/channel".ParseKw(),
                "operation/click".KwMap(Edn.VecOf(BuildEdnPullContent(deepIndex+1))),
                "appearance/body".ParseKw(),
                "appearance/container-body".ParseKw(),
                "authentication/msg".ParseKw(),
                "authentication/btn-msg".ParseKw(),
                "authentication/can-cancel".ParseKw(),
                "authentication/msg-when-click-cancel".ParseKw(),
                "hyperlink/share-delay".ParseKw(),
                "share/channel".ParseKw(),
                "share/delay".ParseKw(),
                "share/content".KwMap(EdnHelper.GeneratePullStr<ShareContent>()),
                "seed-selector/show-seeds".KwMap(Edn.VecOf("show-seed/id".ParseKw(), "show-seed/weight".ParseKw())),
                "emotion-atmosphere/id".ParseKw(),
                "hyperlink/position".KwMap(Edn.VecOf("hyperlink/type".ParseKw(), "position/type".ParseKw(), "seat/index".ParseKw())),
                "message/content-text".ParseKw(),
                "message/sender-user".ParseKw(),
                "avatar-anim/interaction-object".KwMap(Edn.VecOf(BuildEdnPullContent(deepIndex+1))),
                "avatar-anim/user-name".ParseKw(),
                "avatar-anim/gesture".ParseKw(),
                "avatar-anim/gesture-key".ParseKw(),
                "avatar-anim/stance".ParseKw(),
                "avatar-anim/stance-key".ParseKw(),
                "avatar-anim/emotion".ParseKw(),
                "avatar-anim/emotion-key".ParseKw(),
                "hyperlink/hyperlinks".KwMap(Edn.VecOf(BuildEdnPullContent(deepIndex+1))),
                "hyperlink/use-default-browser".ParseKw(),
                "prop-store/show-seeds".ParseKw(),
                "prop-store/delay-show-when-gaming".ParseKw(),
                "prop-store/theme".ParseKw(),
                "prop-store/pull-data".ParseKw(),
                "prop-store/finish-buy-action".ParseKw(),
                "hyperlink/expired-at".ParseKw(),
                "hyperlink/expired-tip".ParseKw(),
                "hyperlink/username".ParseKw(),
                "hyperlink/locate-seed-type".KwMap(EdnHelper.GeneratePullStrForSimpleFields<PropType>()),
                "hyperlink/tip".ParseKw(),
                "server/table".KwMap(Edn.VecOf(new Edn[]
                    {"table/no".ParseKw(), "table/max-round".ParseKw()}))
            };
        }
    }
}
