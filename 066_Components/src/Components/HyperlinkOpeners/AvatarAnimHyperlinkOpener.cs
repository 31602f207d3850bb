/*
 * Plays avatar animations described by hyperlinks. OpenAsync resolves the hyperlink's interaction
 * object to a prop or seed Property. It then publishes an AvatarPickUpEntityView model carrying an
 * animation mix config, that property and a user name; HyperlinkToSerializable builds the config
 * by stripping namespace prefixes from the keys. OpenWithoutInteraction works from a Clojure map
 * instead. It picks a room avatar by position or index and builds an AvatarAnimMix from optional
 * gesture, stance and emotion keywords. It then wires named event callbacks plus on-start and
 * on-end hyperlinks, and plays the mix directly.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Clojure;
using Components.PropSystem;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Prop;
using Components.Avatar;
using UniRx;
using Nornerio.ClojureTool;
using clojure.lang;
using Common;
using AppIntegrated;

namespace Components.HyperlinkOpeners
{
    public class AvatarAnimHyperlinkOpener : AHyperlinkOpener<AvatarAnimHyperlink>
    {
        private readonly IPub _viewOpener;
        
        private const string NS = "avatar-anim";
        
        public AvatarAnimHyperlinkOpener(IPub viewOpener)
        {
            _viewOpener = viewOpener;
        }
        
        private AvatarAnimMixConfig HyperlinkToSerializable(AvatarAnimHyperlink hyperlink)
        {
            AvatarAnimMixConfig cons = new AvatarAnimMixConfig();
            {
                // Each part is used only when its enum is not None; parts left unused keep the
                // config's default values.
                cons.usingGesture = hyperlink.Gesture != AvatarGesture.None;
                cons.usingStance = hyperlink.Stance != AvatarStance.None;
                cons.usingEmotion = hyperlink.Emotion != AvatarEmotion.None;
            }

            if (cons.usingGesture)
            {
                cons.gesture = hyperlink.Gesture;
                // Drops the fixed namespace prefix so only the name after the slash remains, e.g.
                // "avatar-anim.gesture-key/wave" becomes "wave"; a key shorter than the prefix
                // makes Substring throw ArgumentOutOfRangeException.
                cons.gestureKey = hyperlink.GestureKey.Substring(NsAnimKey.GestureKeyLen);
            }

            if (cons.usingStance)
            {
                cons.stance = hyperlink.Stance;
                cons.stanceKey = hyperlink.StanceKey.Substring(NsAnimKey.StanceKeyLen);
            }

            if (cons.usingEmotion)
            {
                cons.emotion = hyperlink.Emotion;
                cons.emotionKey = hyperlink.EmotionKey.Substring(NsAnimKey.EmotionKeyLen);
            }

            return cons;
        }

        private static class NsAnimKey
        {
            private const String _gestureKey = "avatar-anim.gesture-key/";
            private const String _stanceKey = "avatar-anim.stance-key/";
            private const String _emotionKey = "avatar-anim.emotion-key/";
            
            /// <summary>
            /// Prefix lengths are computed once from the constants: 24 for gesture, 23 for stance
            /// and 24 for emotion.
            /// </summary>
            public static readonly int GestureKeyLen = _gestureKey.Length;
            public static readonly int StanceKeyLen = _stanceKey.Length;
            public static readonly int EmotionKeyLen = _emotionKey.Length;
        }

        public override async Task<AvatarAnimHyperlink> OpenAsync(AvatarAnimHyperlink hyperlink)
        {
            Property prop = null;

            // Only prop and seed hyperlinks are recognised; any other interaction object leaves
            // prop null, and the method returns without publishing.
            if (hyperlink.InteractionObject is PropHyperlink pl)
            {
                prop = await App.dataUpdater.GetOrSyncProp(pl.propId)
                    .ToTask();
            }
            else if (hyperlink.InteractionObject is SeedHyperlink sl)
            {
                prop = await App.dataUpdater.GetOrSyncSeed(sl.seedId)
                    .ToTask();
            }

            if (prop == null)
                return hyperlink;
            
            
            // A null or empty UserName falls back to the current user's name.
            await _viewOpener.Publish(new AvatarPickUpEntityView.Model
            {
                AnimMixConfig = HyperlinkToSerializable(hyperlink),
                AutoDestroy = true,
                InteractionSource = prop,
                UserName = string.IsNullOrEmpty(hyperlink.UserName)
                    ? App.database.CurrentUsername
                    : hyperlink.UserName,
            });

            return hyperlink;
        }
        
       public static void OpenWithoutInteraction(object d)
        {
            var _pos = d.Get(Clj.Keyword("pos"));
            
            // A pos value is converted to a view index through RoomDataAdapter; without pos, the
            // avatar-index key is used directly.
            int viewIdx = _pos != null ? RoomDataAdapter.PosToViewIdx(_pos.CastInt()) : d.Get(Clj.Keyword(NS,"avatar-index")).CastInt();
            
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[viewIdx];
            // An empty slot or an invalid avatar opens the on-invalid hyperlinks instead of
            // animating.
            if (avatar == null||!avatar.isValid)
            {
                HyperlinkContext.OpenHyperlinks(d.Get(Clj.Keyword(NS,"on-invalid")));
                return;
            }

            // A missing keyword yields null, so the mix leaves that part out; the nullable cast
            // gives both branches one type.
            var gesture = d.Get(Clj.Keyword(NS,"gesture")).CastKeyword() is Keyword gestureKw ? (AvatarGesture?)ClojureMapper.MapTo<AvatarGesture>(gestureKw) : null;
            var stance = d.Get(Clj.Keyword(NS,"stance")).CastKeyword() is Keyword stanceKw ? (AvatarStance?)ClojureMapper.MapTo<AvatarStance>(stanceKw) : null;
            var emotion = d.Get(Clj.Keyword(NS,"emotion")).CastKeyword() is Keyword emotionKw ? (AvatarEmotion?)ClojureMapper.MapTo<AvatarEmotion>(emotionKw) : null;
            
            var gestureKey = d.Get(Clj.Keyword(NS,"gesture-key")).CastKeyword()?.Name;
            var stanceKey = d.Get(Clj.Keyword(NS,"stance-key")).CastKeyword()?.Name;
            var emotionKey = d.Get(Clj.Keyword(NS,"emotion-key")).CastKeyword()?.Name;
           
            var events= d.Get(Clj.Keyword(NS,"events")).CastEnumerable();
            
            // The on-start hyperlinks open before the mix is built and played.
            HyperlinkContext.OpenHyperlinks(d.Get(Clj.Keyword(NS,"on-start")));
            var anim = AvatarAnimMix.Make(gesture, stance, emotion, gestureKey, stanceKey, emotionKey);
            foreach (var evt in events)
            {
                // Each event entry is read by position: the event name, then the hyperlinks for
                // the first callback, then those for the second.
                var def = evt.CastEnumerable().ToArray();
                anim.AddEventCallback(def[0].CastString(),
                    () =>
                    {
                        HyperlinkContext.OpenHyperlinks(def[1]);
                        return;
                    },
                    
                    () =>
                    {
                        HyperlinkContext.OpenHyperlinks(def[2]);
                        return;
                    });
            }
            // The on-end hyperlinks open when the mix is killed, regardless of the callback's
            // argument.
            anim.OnKill((_) => HyperlinkContext.OpenHyperlinks(d.Get(Clj.Keyword(NS,"on-end"))));
            avatar.anim.Play(anim, true);
        }
    }
    
}
