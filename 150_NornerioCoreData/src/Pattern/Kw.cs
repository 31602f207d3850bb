/*
 * Defines the fixed strings that this program's data and messages are matched against. Top-level
 * members are bare words, mostly reason codes. Each nested static class groups keys of the form
 * namespace/name. Value sets usually take their prefix from a key by turning its slash into a dot,
 * so key score-board/style pairs with strings such as score-board.style/win. Nothing here holds
 * state or calls anything, and the only member that is not a constant is NsWechat.Wechat.
 * Comparison is by whole text, so renaming a member changes nothing on the wire, but editing a
 * value breaks agreement with any peer that uses the old text.
 */
using System;

namespace Nornerio.CoreData.Pattern {
    /// <summary>
    /// Kw is static and has no instance state, so it is never instantiated, and every member is
    /// reached through the type name, for example Kw.NsProp.Id. Nested classes group strings by the
    /// text before the slash, though several groups also hold strings with other prefixes, as noted
    /// where they occur.
    /// </summary>
    public static class Kw {
        /// <summary>
        /// Reason, ErrorMsg, ErrorTip and Singlegame contain no slash, unlike the namespaced keys
        /// further down. Being const, each value is copied into any assembly that uses it when that
        /// assembly is built. After editing one, rebuild every project that reads it, or the two
        /// sides will compare different text.
        /// </summary>
        public const string Reason = "reason";
        public const string ErrorMsg = "error-msg";
        public const string ErrorTip = "error-tip";
        public const string Singlegame = "singlegame";

        // Server table name
        public const string MsxyEasy = "msxy_easy";
        /// <summary>
        /// MsxyEasy above and MsxyDevil here repeat ServerGame.MsxyEasy and ServerGame.MsxyDevil
        /// exactly, underscore included, while most other strings in Kw use hyphens. The two pairs
        /// hold the same text and must change together for comparisons across them to keep
        /// matching.
        /// </summary>
        public const string MsxyDevil = "msxy_devil";
        /// <summary>
        /// All is the bare word all with no namespace prefix, so it cannot equal any
        /// slash-separated key defined below.
        /// </summary>
        public const string All = "all";

        // GameHost error reasons
        public const string NoUser = "no-user";
        /// <summary>
        /// These reason codes, like the trade and hall codes below, are lower-case hyphenated words
        /// without a namespace. They share one flat space with every other bare string in Kw, and
        /// only their exact text keeps them apart.
        /// </summary>
        public const string UserLocked = "user-locked";
        public const string NotOwner = "not-owner";
        public const string StatusNotOk = "status-not-ok";
        public const string ContainSensitiveWords = "contain-sensitive-words";
        public const string NotYourAddress = "not-your-address";

        // Prop trading
        public const string NotTransferable = "not-transferable";
        /// <summary>
        /// NotFound is the generic not-found, and TradeNotFound below is trade-not-found. The two
        /// strings differ, so a handler that compares against one will not catch the other.
        /// </summary>
        public const string NotFound = "not-found";
        /// <summary>
        /// The question mark is part of the value. A peer that sends not-sale without it will not
        /// match. Several keys further down, such as seed/sale? and prop/can-transfer?, carry the
        /// same trailing mark, and it must be kept in each comparison.
        /// </summary>
        public const string NotSale = "not-sale?";
        public const string NotSupportMoney = "not-support-money";
        public const string BalanceNotEnough = "balance-not-enough";
        public const string GemNotEnough = "gem-not-enough";
        public const string OwnUpperLimit = "own-upper-limit";
        public const string CondNotSatisfy = "cond-not-satisfy";
        public const string TradeNotFound = "trade-not-found";
        public const string TradeError = "trade-error";
        public const string TradeUnpaid = "trade-unpaid";
        public const string VerifyFail = "verify-fail";
        /// <summary>
        /// CanNotRecycle is can-not-recycle, while the visible-condition value in
        /// NsInteractionVisibleCondition is interaction.visible-condition/can-recycle?. Neither
        /// string is built from the other.
        /// </summary>
        public const string CanNotRecycle = "can-not-recycle";

        // Data access error reasons
        public const string CASFailed = "cas-failed";

        // Hall client reasons
        public const string ErrorOption = "error-option";
        /// <summary>
        /// NoAddress and PassNoNickname sit under the hall-client heading but share the flat reason
        /// space with the GameHost and trade codes above. No prefix separates the groups, so a new
        /// code must not reuse any existing text.
        /// </summary>
        public const string NoAddress = "no-address";
        public const string PassNoNickname = "pass-no-nickname";

        // ToPlat
        public const string NotAllow = "not-allow";

        // Limited gift
        public const string SaleOut = "sale-out";

        /// <summary>
        /// Action, Sync, Open, Hyperlinks and Trigger are bare words. Hyperlinks is the text
        /// hyperlinks, which differs from NsCombineHyperlink.Hyperlinks, hyperlink/hyperlinks, so
        /// the two are not interchangeable in a lookup.
        /// </summary>
        public const string Action = "action";
        public const string Sync = "sync";
        public const string Open = "open";
        public const string Hyperlinks = "hyperlinks";
        public const string Trigger = "trigger";

        public static class NsWechat {
            /// <summary>
            /// NickName here is wechat/nickname as one word, while NsUser.NickName is
            /// user/nick-name with a hyphen. The name parts are spelled differently as well as
            /// prefixed differently.
            /// </summary>
            public const string NickName = "wechat/nickname";
            public const string OpenId = "wechat/open-id";
            public const string HeadImageUrl = "wechat/head-image-url";

            /// <summary>
            /// Wechat is a method rather than a const, the only one in Kw. It therefore cannot
            /// serve as a case label, an attribute argument or another const's initialiser. It
            /// returns the literal wechat, which is the namespace part of the three keys above.
            /// </summary>
            public static string Wechat() {
                return "wechat";
            }
        }


        /// <summary>
        /// Keys directly under score-board/, plus three nested groups. NsStyle values take
        /// score-board.style/ as their prefix: that is the Style key score-board/style with its
        /// slash turned into a dot. NsContent and NsRow hold bare words instead.
        /// </summary>
        public static class NsScoreBoard {
            public const string Title = "score-board/title";
            public const string Description = "score-board/description";
            public const string Style = "score-board/style";
            public const string Model = "score-board/model";

            public const string Host = "score-board/host";

            /// <summary>
            /// Content is score-board/content. The NsContent strings headers, rows and sizes are
            /// separate, unprefixed strings and never equal this key.
            /// </summary>
            public const string Content = "score-board/content";

            /// <summary>
            /// Interactions shares its name part with NsProp.Interactions and NsStore.Interactions
            /// but not its prefix, so score-board/interactions, prop/interactions and
            /// store/interactions are three different keys.
            /// </summary>
            public const string Interactions = "score-board/interactions";

            /// <summary>
            /// NsStyle, like NsContent and NsRow below, is declared as a plain class rather than a
            /// static one. It can therefore be instantiated, but it holds only constants and is
            /// used through its type name.
            /// </summary>
            public class NsStyle {
                public const string Normal = "score-board.style/normal";
                public const string Win = "score-board.style/win";
                public const string Lose = "score-board.style/lose";
                /// <summary>
                /// WinStrong and LoseStrong are separate values. An equality test against Win does
                /// not match score-board.style/win-strong, but a prefix test would, because
                /// score-board.style/win is the start of score-board.style/win-strong. The same
                /// holds for Lose and LoseStrong.
                /// </summary>
                public const string WinStrong = "score-board.style/win-strong";
                public const string LoseStrong = "score-board.style/lose-strong";
            }

            public class NsContent {
                /// <summary>
                /// headers, rows and sizes carry no namespace. They equal any other bare string
                /// with the same text, and they are distinct from every score-board/ key.
                /// </summary>
                public const string Headers = "headers";
                public const string Rows = "rows";
                public const string Sizes = "sizes";
            }

            public class NsRow {
                /// <summary>
                /// Style here is the bare word style, not score-board/style. The row-level and
                /// board-level keys are different strings even though their member names match.
                /// </summary>
                public const string Style = "style";
                public const string Cells = "cells";
            }
        }

        /// <summary>
        /// From and To share the lifetime/ prefix and sit under no other topic. NsTask.Lifetime,
        /// task/lifetime, and NsRank.JoinedLifetime, rank/joined-lifetime, are separate keys with
        /// their own prefixes.
        /// </summary>
        public static class Lifetime {
            public const string From = "lifetime/from";
            public const string To = "lifetime/to";
        }

        /// <summary>
        /// The value of ContactName is "address/contact-name", so that is the wire string any peer
        /// must use.
        /// </summary>
        public static class NsAddress {
            /// <summary>
            /// Id is address/id, distinct from other id keys such as entity/id, prop/id and
            /// region/id. The text before the slash is what keeps them apart.
            /// </summary>
            public const string Id = "address/id";
            public const string ContactName = "address/contact-name";
            public const string Phone = "address/phone";
            public const string Street = "address/street";
        }

        public static class NsAuthentication {
            /// <summary>
            /// IsOn uses the two-fa/ prefix, unlike the other five keys here, which use
            /// authentication/. Code that selects these keys by the authentication/ prefix will not
            /// see it.
            /// </summary>
            public const string IsOn = "two-fa/is-on";
            public const string Message = "authentication/msg";
            public const string BtnMsg = "authentication/btn-msg";
            public const string CanCancel = "authentication/can-cancel";
            public const string MsgWhenClickCancel = "authentication/msg-when-click-cancel";
            /// <summary>
            /// CompleteOpen is authentication/complete-open, while NsHyperlink.CompleteOpen, with
            /// the same member name, is operation/click. The member name alone does not identify
            /// the string.
            /// </summary>
            public const string CompleteOpen = "authentication/complete-open";
        }

        public static class NsAvatar {
            /// <summary>
            /// ApplicableGender is avatar/applicable-gender. The gender strings defined in
            /// NsUserAvatarGender carry user.avatar-gender/, which is built from
            /// NsUser.AvatarGender rather than from this key.
            /// </summary>
            public const string ApplicableGender = "avatar/applicable-gender";
        }

        /// <summary>
        /// Gesture, Stance and Emotion each come with a second key that has -key appended, for
        /// example avatar-anim/gesture and avatar-anim/gesture-key. NsGestureType, NsStanceType and
        /// NsEmotionType use the prefixes avatar-anim.gesture/, avatar-anim.stance/ and
        /// avatar-anim.emotion/. Each of these is one of these keys with its slash turned into a
        /// dot.
        /// </summary>
        public static class NsAvatarAnim {
            public const string InteractionObject = "avatar-anim/interaction-object";
            public const string UserName = "avatar-anim/user-name";
            public const string Gesture = "avatar-anim/gesture";
            public const string GestureKey = "avatar-anim/gesture-key";
            public const string Stance = "avatar-anim/stance";
            public const string StanceKey = "avatar-anim/stance-key";
            public const string Emotion = "avatar-anim/emotion";
            public const string EmotionKey = "avatar-anim/emotion-key";
        }

        public static class NsAvatarDecoration {
            /// <summary>
            /// Type is avatar-decoration/type. NsStoreType.AvatarDecoration,
            /// store.type/avatar-decoration, shares the name part but is a different string.
            /// </summary>
            public const string Type = "avatar-decoration/type";
        }

        /// <summary>
        /// NsCameraId and NsCameraType strings carry camera.id/ and camera.type/. These are Id,
        /// camera/id, and Type, camera/type, with the slash turned into a dot.
        /// </summary>
        public static class NsCamera {
            public const string Id = "camera/id";
            public const string Type = "camera/type";
        }

        public static class NsCameraId {
            public const string GameWaitOtherPlay = "camera.id/game-wait-other-play";
            public const string GameShowTrumpSuit = "camera.id/game-show-trump-suit";
            public const string GameShowRushLevel = "camera.id/game-show-rush-level";
        }

        public static class NsCameraType {
            /// <summary>
            /// None is an explicit value, camera.type/none. A key that holds this value and a key
            /// that is absent are therefore different cases to code that compares strings.
            /// </summary>
            public const string None = "camera.type/none";
            public const string Closeup = "camera.type/closeup";
        }

        /// <summary>
        /// Id and OwnLimit have the same text as NsProp.CategoryId and NsProp.CategoryOwnlimit.
        /// Both pairs name the same wire strings, so an edit to one pair must be mirrored in the
        /// other, or readers using different members will look up different keys.
        /// </summary>
        public static class NsCategory {
            public const string Id = "category/id";
            public const string OwnLimit = "category/own-limit";
        }

        public static class NsCombineHyperlink {
            public const string Hyperlinks = "hyperlink/hyperlinks";
        }

        public static class NsDescription {
            /// <summary>
            /// Appearance is description/appearance, and NsPropAppearance.Description is
            /// appearance/description. The same two words appear in reverse order, and the strings
            /// are not equal.
            /// </summary>
            public const string Appearance = "description/appearance";
            public const string Text = "description/text";
        }

        /// <summary>
        /// The type values here do not get a dotted prefix of their own. They stay under
        /// effect-show/ with type- on the name, so the key effect-show/type and a value such as
        /// effect-show/type-flower share a namespace. NsInteractiveSender repeats the same eleven
        /// names under interactive/.
        /// </summary>
        public static class NsEffectShow {
            public const string Duration = "effect-show/duration";
            public const string Interval = "effect-show/interval";
            public const string Type = "effect-show/type";
            public const string InitiatorName = "effect-show/initiator-name";
            public const string AcceptorName = "effect-show/acceptor-name";

            // effect-show/type
            public const string TypeFlower = "effect-show/type-flower";
            public const string TypeZan = "effect-show/type-zan";
            public const string TypeFlyKiss = "effect-show/type-fly-kiss";
            public const string TypeTomato = "effect-show/type-tomato";
            public const string TypeRose = "effect-show/type-rose";
            public const string TypePaperPlane = "effect-show/type-paper-plane";
            public const string TypeEgg = "effect-show/type-egg";
            public const string TypeBeer = "effect-show/type-beer";
            public const string TypeBrick = "effect-show/type-brick";
            public const string TypeChili = "effect-show/type-chili";
            public const string TypeReadingGlasses = "effect-show/type-reading-glasses";
        }

        /// <summary>
        /// Id is the key, and the four atmosphere values share its emotion-atmosphere/ prefix
        /// instead of taking emotion-atmosphere.id/. A check for a valid value cannot rely on the
        /// prefix alone, because emotion-atmosphere/id starts the same way.
        /// </summary>
        public static class NsEmotionAtmosphere {
            public const string Id = "emotion-atmosphere/id";
            public const string RedBlueSlow = "emotion-atmosphere/red-blue-slow";
            public const string RedBlueFast = "emotion-atmosphere/red-blue-fast";
            public const string FlowerLeafSlow = "emotion-atmosphere/flower-leaf-slow";
            public const string FlowerLeafFast = "emotion-atmosphere/flower-leaf-fast";
        }

        /// <summary>
        /// The prefix avatar-anim.emotion/ is NsAvatarAnim.Emotion, avatar-anim/emotion, with its
        /// slash turned into a dot. The same rule gives the gesture and stance prefixes.
        /// </summary>
        public static class NsEmotionType {
            public const string Peace = "avatar-anim.emotion/peace";
            public const string Blink = "avatar-anim.emotion/blink";
            public const string Speak = "avatar-anim.emotion/speak";
            public const string Laugh = "avatar-anim.emotion/laugh";
            public const string Cry = "avatar-anim.emotion/cry";
            public const string Angry = "avatar-anim.emotion/angry";
            public const string Yawn = "avatar-anim.emotion/yawn";
            /// <summary>
            /// TrashTalk also appears in NsGestureType as avatar-anim.gesture/trash-talk, and
            /// NsHyperlinkType.TrashTalk is hyperlink.type/trash-talk. The three are distinct
            /// strings.
            /// </summary>
            public const string TrashTalk = "avatar-anim.emotion/trash-talk";
        }

        public static class NsEntity {
            public const string CreatedAt = "entity/created-at";
            public const string Id = "entity/id";
            /// <summary>
            /// Duration is entity/duration. Other duration keys, such as effect-show/duration and
            /// interactive/duration, share only the name part, and each is compared as a whole
            /// string.
            /// </summary>
            public const string Duration = "entity/duration";
        }

        public static class NsEvent {
            public const string Received = "event/received";
            /// <summary>
            /// AppName is event/app-name in the singular. NsTaskList.AppNames, task-list/app-names,
            /// is a separate plural key.
            /// </summary>
            public const string AppName = "event/app-name";
        }

        /// <summary>
        /// The members here are lower-case, game and amount, unlike most constants in Kw. The wire
        /// strings experience/game and experience/amount are not affected by the casing of the
        /// member names.
        /// </summary>
        public static class NsExperience {
            public const string game = "experience/game";
            public const string amount = "experience/amount";
        }

        public static class NsGame {
            /// <summary>
            /// ScoreId and Score differ only in the -id suffix. Because game/score is the start of
            /// game/score-id, a prefix test would confuse them, while an exact comparison does not.
            /// </summary>
            public const string ScoreId = "game/score-id";
            public const string Score = "game/score";
            public const string Type = "game/type";
            public const string Level = "game/level";
        }

        /// <summary>
        /// Feature, game-assistant/feature, is the key whose slash-to-dot form
        /// game-assistant.feature/ prefixes the Features strings. PickCard here is
        /// game-assistant/pick-card, while Features.PickCard is game-assistant.feature/pick-card.
        /// Inside Features the inner member hides the outer one, so the outer string needs full
        /// qualification there.
        /// </summary>
        public static class NsGameAssistant {
            public const string Feature = "game-assistant/feature";
            public const string PickCard = "game-assistant/pick-card";
            // AKA "Sorting Cards"
            // - card-arranger-* are card-arranger/type
            // - others are card-arranger/feature
            public static class Features {
                public const string InvalidCardGray = "game-assistant.feature/invalid-card-gray";
                /// <summary>
                /// The StraightFlush values from None to 4 encode their step only in the text after
                /// the slash. Nothing in this class orders them, so comparing two of them as levels
                /// means mapping each string to a number first.
                /// </summary>
                public const string StraightFlushNone = "game-assistant.feature/straight-flush-none";
                public const string StraightFlush1 = "game-assistant.feature/straight-flush-1";
                public const string StraightFlush2 = "game-assistant.feature/straight-flush-2";
                public const string StraightFlush3 = "game-assistant.feature/straight-flush-3";
                public const string StraightFlush4 = "game-assistant.feature/straight-flush-4";
                /// <summary>
                /// The member names read NoCardArranger and ManualCardArranger, but the wire
                /// strings end in card-arranger-none and card-arranger-manual. Search by the value
                /// text when tracing them.
                /// </summary>
                public const string NoCardArranger = "game-assistant.feature/card-arranger-none";
                public const string ManualCardArranger = "game-assistant.feature/card-arranger-manual";
                public const string PickCard = "game-assistant.feature/pick-card";
            }

            /// <summary>
            /// These keys use their own pick-card-assistant/ namespace rather than game-assistant/.
            /// All six end in a question mark that is part of the string.
            /// </summary>
            public static class PickCardAssistant {
                public const string Enable = "pick-card-assistant/enable?";
                public const string GroupSelection = "pick-card-assistant/group-selection?";
                /// <summary>
                /// The member names say WhenLeading and WhenFollowing, but the strings are
                /// group-first-leading? and group-first-following?. Likewise AvoidRareCards is
                /// avoid-rare?, and the shorter form is what travels.
                /// </summary>
                public const string GroupFirstWhenLeading = "pick-card-assistant/group-first-leading?";
                public const string GroupFirstWhenFollowing = "pick-card-assistant/group-first-following?";
                public const string AvoidRareCards = "pick-card-assistant/avoid-rare?";
                public const string SlidingUpdatePicked = "pick-card-assistant/sliding-update-picked?";
            }
        }

        /// <summary>
        /// GameSkillType is game-skill/type, while the two effect strings use the
        /// match-three-effect/ prefix rather than game-skill.type/. They cannot be recognised from
        /// the key's prefix.
        /// </summary>
        public static class NsGameSkill {
            public const string GameSkillType = "game-skill/type";
            public const string MatchThreeExplosionAll = "match-three-effect/explosion-all";
            public const string MatchThreeReduceTime = "match-three-effect/reduce-time";
        }

        public static class NsGem {
            /// <summary>
            /// Amount is gem/amount. NsUser.Gem is user/gem and NsPriceType.Gem is price.type/gem,
            /// so there are three distinct strings around gems.
            /// </summary>
            public const string Amount = "gem/amount";
        }

        /// <summary>
        /// Several name parts recur in NsStanceType under the stance prefix: jump, dress-up,
        /// generic and move. IdleGroup and PlayGroup here parallel StandingGroup there. Equal tails
        /// under different prefixes are still different strings.
        /// </summary>
        public static class NsGestureType {
            public const string StartPose = "avatar-anim.gesture/start-pose";
            public const string Idle = "avatar-anim.gesture/idle";
            public const string Waiting = "avatar-anim.gesture/waiting";
            public const string Victory = "avatar-anim.gesture/victory";
            public const string Defeat = "avatar-anim.gesture/defeat";
            public const string Play = "avatar-anim.gesture/play";
            public const string Hurry = "avatar-anim.gesture/hurry";
            public const string DressUp = "avatar-anim.gesture/dress-up";
            /// <summary>
            /// Victory and WinGame are separate strings, avatar-anim.gesture/victory and
            /// avatar-anim.gesture/win-game. A test for one does not match the other.
            /// </summary>
            public const string WinGame = "avatar-anim.gesture/win-game";
            public const string Jump = "avatar-anim.gesture/jump";
            public const string TrashTalk = "avatar-anim.gesture/trash-talk";
            public const string Generic = "avatar-anim.gesture/generic";
            public const string AskCard = "avatar-anim.gesture/ask-card";
            public const string Move = "avatar-anim.gesture/move";
            public const string IdleGroup = "avatar-anim.gesture/idle-group";
            public const string PlayGroup = "avatar-anim.gesture/play-group";
        }

        /// <summary>
        /// This class mixes two kinds of strings. The four colours and SpeedPanel use
        /// appearance.halo-ui/, which is NsPropAppearance.HaloUI, appearance/halo-ui, with its
        /// slash turned into a dot. HaloType, HaloCondition and ConditionValue are keys in other
        /// namespaces, paired with bare words.
        /// </summary>
        public static class NsHalo {
            public const string Yellow = "appearance.halo-ui/yellow";
            public const string Blue = "appearance.halo-ui/blue";
            public const string Black = "appearance.halo-ui/black";
            public const string Red = "appearance.halo-ui/red";
            public const string SpeedPanel = "appearance.halo-ui/speed-panel";
            public const string HaloType = "halo/type";
            // halo/type
            public const string DoubleBalance = "double-balance";
            public const string HaloCondition = "halo/condition";
            // condition
            public const string DeskMateAccumulate = "deskmate-accumulate";
            /// <summary>
            /// ConditionValue is condition/value, not halo/condition-value. It shares no prefix
            /// with HaloCondition, halo/condition, so the two cannot be grouped by their text.
            /// </summary>
            public const string ConditionValue = "condition/value";
        }

        public static class NsHonor {
            /// <summary>
            /// Level is honor/level. NsPropAppearance.HonorLevel is appearance/honor-level and
            /// NsUser.HonorLevel is user/honor-level: three separate keys with related names.
            /// </summary>
            public const string Level = "honor/level";
        }

        /// <summary>
        /// Not every key here lives under hyperlink/. ActionWhenOpen, Buy and Use are under
        /// action/, CompleteOpen is operation/click, and Transfer is the bare word transfer. Code
        /// that picks out hyperlink fields by the hyperlink/ prefix will skip those five.
        /// </summary>
        public static class NsHyperlink {
            /// <summary>
            /// NsHyperlinkType, NsHyperlinkAudio and NsHyperlinkShowType strings carry
            /// hyperlink.type/, hyperlink.audio/ and hyperlink.show-type/. These are Type, Audio
            /// and ShowType with the slash turned into a dot.
            /// </summary>
            public const string Type = "hyperlink/type";
            public const string Audio = "hyperlink/audio";
            public const string Text = "hyperlink/text";
            public const string Url = "hyperlink/url";
            public const string ShowType = "hyperlink/show-type";
            public const string SeedId = "hyperlink/seed-id";
            public const string PropId = "hyperlink/prop-id";
            public const string GuideButtonText = "hyperlink/guide-button-text";
            public const string GuideID = "hyperlink/guide-id";
            public const string ActionWhenOpen = "action/when-open";
            public const string Buy = "action/buy";
            public const string Use = "action/use";
            public const string Transfer = "transfer";
            public const string CompleteOpen = "operation/click";
            public const string ShareDelay = "hyperlink/share-delay";
            public const string Closeable = "hyperlink/closeable";
            public const string Position = "hyperlink/position";
            public const string UseDefaultBrowser = "hyperlink/use-default-browser";
            public const string ExpiredAt = "hyperlink/expired-at";
            public const string ExpiredTip = "hyperlink/expired-tip";
            public const string Username = "hyperlink/username";
            public const string LocateSeedType = "hyperlink/locate-seed-type";
            public const string Tip = "hyperlink/tip";
        }

        public static class NsHyperlinkAudio {
            /// <summary>
            /// Null is an ordinary string value, hyperlink.audio/null, and not a C# null. Testing a
            /// field against null will not detect it; it has to be compared as text.
            /// </summary>
            public const string Null = "hyperlink.audio/null";
            public const string BadLuckInHand = "hyperlink.audio/bad-luck-in-hand";
            public const string DontHurryUp = "hyperlink.audio/dont-hurry-up";
            public const string GetEverythingYouWant = "hyperlink.audio/get-everything-you-want";
            public const string HelloFriend = "hyperlink.audio/hello-friend";
            public const string MakeFriend = "hyperlink.audio/make-friend";
            public const string PlayWithLoneliness = "hyperlink.audio/play-with-loneliness";
            public const string VictoryLaugh = "hyperlink.audio/victory-laugh";
            public const string WearGlasses = "hyperlink.audio/wear-glasses";
            public const string EffectSoundLoseOrchestra = "hyperlink.audio/effect-sound-lose-orchestra";
            public const string EffectSoundWinOrchestra = "hyperlink.audio/effect-sound-win-orchestra";
            public const string JazzShortPositiveVictory1 = "hyperlink.audio/jazz-short-positive-victory-1";
            public const string JazzShortNegativeFail1 = "hyperlink.audio/jazz-short-negative-fail-1";
            public const string Classicwaves = "hyperlink.audio/classicwaves";
            public const string SoundEffectLose = "hyperlink.audio/sound-effect-lose";
            public const string SoundEffectWin = "hyperlink.audio/sound-effect-win";
            public const string MusicNationalDay = "hyperlink.audio/music-national-day";
            public const string MusicAntique = "hyperlink.audio/music-antique";
            public const string BackgroundTea = "hyperlink.audio/background-tea";
            /// <summary>
            /// BackgroundMusic1 to BackgroundMusic6 differ only in the trailing digit, with no
            /// hyphen before it, for example hyperlink.audio/background-music3.
            /// </summary>
            public const string BackgroundMusic1 = "hyperlink.audio/background-music1";
            public const string BackgroundMusic2 = "hyperlink.audio/background-music2";
            public const string BackgroundMusic3 = "hyperlink.audio/background-music3";
            public const string BackgroundMusic4 = "hyperlink.audio/background-music4";
            public const string BackgroundMusic5 = "hyperlink.audio/background-music5";
            public const string BackgroundMusic6 = "hyperlink.audio/background-music6";
            public const string BackgroundWatertown = "hyperlink.audio/background-watertown";
            public const string BackgroundSeaside = "hyperlink.audio/background-seaside";
            public const string BackgroundJapanese = "hyperlink.audio/background-japanese";
            public const string BackgroundBlues = "hyperlink.audio/background-blues";
            public const string BackgroundCoffee = "hyperlink.audio/background-coffee";
            public const string BackgroundElectronic = "hyperlink.audio/background-electronic";
            public const string BackgroundComfortMusic = "hyperlink.audio/background-comfort-music";
            public const string BackgroundGuitar = "hyperlink.audio/background-guitar";
            public const string BackgroundClassical = "hyperlink.audio/background-classical";
            public const string BackgroundPopPark = "hyperlink.audio/background-pop-park";
            public const string BackgroundEuropeanJazz = "hyperlink.audio/background-european-jazz";
            public const string BackgroundSpringFestiva = "hyperlink.audio/background-spring-festiva";
            public const string BackgroundMountainAndSea = "hyperlink.audio/background-mountain-and-sea";
            public const string SoundScorebutton = "hyperlink.audio/sound-scorebutton";
            public const string SoundEffectChipenggang = "hyperlink.audio/sound-effect-chipenggang";
            public const string SoundMagicMove = "hyperlink.audio/sound-magic-move";
            public const string SoundOpenDoor = "hyperlink.audio/sound-open-door";
            public const string BackgroundHunanpolls = "hyperlink.audio/background-hunanpolls";
            public const string BackgroundJiangxirevelutionarysong = "hyperlink.audio/background-jiangxirevelutionarysong";
            public const string BackgroundJingyunxiqu = "hyperlink.audio/background-jingyunxiqu";
            public const string AllAnnouncement = "hyperlink.audio/all-announcement";
            public const string AllTrash = "hyperlink.audio/all-trash";
            public const string Addyjdzbkl = "hyperlink.audio/addyjdzbkl";
            public const string Bfhlrzd = "hyperlink.audio/bfhlrzd";
            public const string Bzjaxjcblrdf = "hyperlink.audio/bzjaxjcblrdf";
            public const string Bdlhtj = "hyperlink.audio/bdlhtj";
            public const string Byxzo = "hyperlink.audio/byxzo";
            public const string Bzdzmd = "hyperlink.audio/bzdzmd";
            public const string Dqzdjdmjnhsm = "hyperlink.audio/dqzdjdmjnhsm";
            public const string Dzzml = "hyperlink.audio/dzzml";
            public const string Dytllkdcpb = "hyperlink.audio/dytllkdcpb";
            public const string Bybdcbmt = "hyperlink.audio/bybdcbmt";
            public const string Dxldwh = "hyperlink.audio/dxldwh";
            public const string Eydsqxlkyxnmxd = "hyperlink.audio/eydsqxlkyxnmxd";
            public const string Gsmnlhdpwbtdmmpl = "hyperlink.audio/gsmnlhdpwbtdmmpl";
            public const string Hdhzazxhgdh = "hyperlink.audio/hdhzazxhgdh";
            public const string Jgpyb = "hyperlink.audio/jgpyb";
            public const string Jdzzml = "hyperlink.audio/jdzzml";
            public const string Kbqjdgyj = "hyperlink.audio/kbqjdgyj";
            public const string Knjthnfl = "hyperlink.audio/knjthnfl";
            public const string Kdatdll = "hyperlink.audio/kdatdll";
            public const string Kdcbmj = "hyperlink.audio/kdcbmj";
            public const string Kdcpdhjl = "hyperlink.audio/kdcpdhjl";
            public const string Mjsdz = "hyperlink.audio/mjsdz";
            public const string Mbcl = "hyperlink.audio/mbcl";
            public const string Mjmjwyc = "hyperlink.audio/mjmjwyc";
            public const string Nyzmcpd = "hyperlink.audio/nyzmcpd";
            public const string Nbhspsbs = "hyperlink.audio/nbhspsbs";
            public const string Ndpjszh = "hyperlink.audio/ndpjszh";
            public const string Nhxcwa = "hyperlink.audio/nhxcwa";
            public const string Nsqzmzmhxypyqp = "hyperlink.audio/nsqzmzmhxypyqp";
            public const string Nysmnjdm = "hyperlink.audio/nysmnjdm";
            public const string Nyqbca = "hyperlink.audio/nyqbca";
            public const string Nznmsma = "hyperlink.audio/nznmsma";
            public const string Pphrpzrh = "hyperlink.audio/pphrpzrh";
            public const string Pqcsydl = "hyperlink.audio/pqcsydl";
            public const string Phphdy = "hyperlink.audio/phphdy";
            public const string Rtys = "hyperlink.audio/rtys";
            public const string Sfxgnsd = "hyperlink.audio/sfxgnsd";
            public const string Sfsspbc = "hyperlink.audio/sfsspbc";
            public const string Thdhhdhwswbh = "hyperlink.audio/thdhhdhwswbh";
            public const string Tdbzptll = "hyperlink.audio/tdbzptll";
            public const string Wcnbc = "hyperlink.audio/wcnbc";
            public const string Wddbspddsjm = "hyperlink.audio/wddbspddsjm";
            public const string Whlxbxzh = "hyperlink.audio/whlxbxzh";
            public const string Wjbnyhpa = "hyperlink.audio/wjbnyhpa";
            public const string Wmlsjp = "hyperlink.audio/wmlsjp";
            public const string Wmzztljh = "hyperlink.audio/wmzztljh";
            public const string Wyhplnmdzqb = "hyperlink.audio/wyhplnmdzqb";
            public const string Wyzsdndl = "hyperlink.audio/wyzsdndl";
            public const string Wzlsfssxbydn = "hyperlink.audio/wzlsfssxbydn";
            public const string Whshjpyhgxjddj = "hyperlink.audio/whshjpyhgxjddj";
            public const string Xbffnn = "hyperlink.audio/xbffnn";
            public const string Xzlxzrnybyqmryzyx = "hyperlink.audio/xzlxzrnybyqmryzyx";
            public const string Xfxfdsb = "hyperlink.audio/xfxfdsb";
            public const string Yhdpddmjl = "hyperlink.audio/yhdpddmjl";
            public const string Ysmlsm = "hyperlink.audio/ysmlsm";
            public const string Yzjzm = "hyperlink.audio/yzjzm";
            public const string Ydxldyh = "hyperlink.audio/ydxldyh";
            public const string Ymmpkhl = "hyperlink.audio/ymmpkhl";
            public const string Zmmbdhpsbsmxs = "hyperlink.audio/zmmbdhpsbsmxs";
            public const string Zdnfql = "hyperlink.audio/zdnfql";
            public const string Zmhldpnbdzya = "hyperlink.audio/zmhldpnbdzya";
            public const string Zpgdzsc = "hyperlink.audio/zpgdzsc";
            public const string Zssmsjzjscs = "hyperlink.audio/zssmsjzjscs";
            public const string Zssmsombdp = "hyperlink.audio/zssmsombdp";
            public const string Zyspytll = "hyperlink.audio/zyspytll";
            public const string Wwwtyxsl = "hyperlink.audio/wwwtyxsl";
            public const string Thkybndtm = "hyperlink.audio/thkybndtm";
            public const string Lbdsgl = "hyperlink.audio/lbdsgl";
        }

        public static class NsHyperlinkShowType {
            /// <summary>
            /// QRCode is the single value here and reads qrcode in the string.
            /// NsShare.Channels.QRCode, share.channel/qrcode, is a different string with the same
            /// name part.
            /// </summary>
            public const string QRCode = "hyperlink.show-type/qrcode";
        }

        /// <summary>
        /// Member names and text differ in places. Store is hyperlink.type/prop-store, Package is
        /// hyperlink.type/prop-package, and RealNameVerify is hyperlink.type/realname-verify.
        /// Search by the value text when tracing one.
        /// </summary>
        public static class NsHyperlinkType {
            public const string Audio = "hyperlink.type/audio";
            public const string Text = "hyperlink.type/text";
            public const string Game = "hyperlink.type/game";
            public const string Prop = "hyperlink.type/prop";
            public const string PropBuy = "hyperlink.type/prop-buy";
            public const string PropUse = "hyperlink.type/prop-use";
            public const string PropRecycle = "hyperlink.type/prop-recycle";
            public const string PropTransfer = "hyperlink.type/prop-transfer";
            public const string PropTransferWinWin = "hyperlink.type/prop-transfer-win-win";
            public const string PropCancelTransfer = "hyperlink.type/prop-cancel-transfer";
            public const string PropAcceptTransfer = "hyperlink.type/prop-accept-transfer";
            public const string ReceiveRedPacket = "hyperlink.type/receive-red-packet";
            public const string Seed = "hyperlink.type/seed";
            public const string User = "hyperlink.type/user";
            public const string Store = "hyperlink.type/prop-store";
            public const string Package = "hyperlink.type/prop-package";
            public const string Record = "hyperlink.type/record";
            public const string MessageSender = "hyperlink.type/message-sender";
            public const string MessageContents = "hyperlink.type/message-contents";
            public const string GameSkill = "hyperlink.type/game-skill";
            public const string Url = "hyperlink.type/url";
            public const string RankBoard = "hyperlink.type/rank-board";
            public const string InteractiveSender = "hyperlink.type/interactive-sender";
            public const string EffectShow = "hyperlink.type/effect-show";
            public const string Screenshot = "hyperlink.type/screenshot";
            public const string Guide = "hyperlink.type/guide";
            public const string CustomerService = "hyperlink.type/customer-service";
            public const string PayVerification = "hyperlink.type/pay-verification";
            public const string Transportation = "hyperlink.type/transportation";
            public const string Authentication = "hyperlink.type/authentication";
            public const string Share = "hyperlink.type/share";
            public const string SeedSelector = "hyperlink.type/seed-selector";
            public const string RealNameVerify = "hyperlink.type/realname-verify";
            public const string Position = "hyperlink.type/position";
            public const string EmotionAtmosphere = "hyperlink.type/emotion-atmosphere";
            public const string AvatarAnim = "hyperlink.type/avatar-anim";
            public const string Combine = "hyperlink.type/combine";
            public const string Movement = "hyperlink.type/movement";
            public const string Submit = "hyperlink.type/submit";
            public const string InteractiveResponse = "hyperlink.type/interactive-response";
            public const string UIRewardEffect = "hyperlink.type/ui-reward-effect";
            public const string Scanner = "hyperlink.type/scanner";
            public const string VersionUpdate = "hyperlink.type/version-update";
            public const string ExitApp = "hyperlink.type/exit-app";
            public const string Clipboard = "hyperlink.type/clipboard";
            public const string MusicBox = "hyperlink.type/music-box";
            public const string TrashTalk = "hyperlink.type/trash-talk";
            public const string DailySign = "hyperlink.type/daily-sign";
            public const string RecordManager = "hyperlink.type/record-manager";
            public const string TaskList = "hyperlink.type/task-list";
            public const string RealTimeCommunication = "hyperlink.type/real-time-communication";
            /// <summary>
            /// ScoreBoard shares the name part score-board with NsScoreBoard's keys, but the
            /// strings do not overlap: hyperlink.type/score-board against score-board/title and the
            /// others.
            /// </summary>
            public const string ScoreBoard = "hyperlink.type/score-board";
        }

        /// <summary>
        /// The prefix interaction.scene/ is NsInteractions.Scene, interaction/scene, with its slash
        /// turned into a dot.
        /// </summary>
        public static class NsInteractionScene {
            public const string Seed = "interaction.scene/seed";
            public const string Prop = "interaction.scene/prop";
        }

        /// <summary>
        /// The prefix comes from NsInteractions.VisibleCondition in the same way. The first eight
        /// values end in a question mark that is part of the text, but IsMobile and IsDesktop do
        /// not. The mark therefore cannot be added or stripped by rule.
        /// </summary>
        public static class NsInteractionVisibleCondition {
            public const string Sale = "interaction.visible-condition/sale?";
            /// <summary>
            /// NotSale here is interaction.visible-condition/not-sale?, a different string from the
            /// top-level reason Kw.NotSale, not-sale?, even though the member names match.
            /// </summary>
            public const string NotSale = "interaction.visible-condition/not-sale?";
            public const string CanUse = "interaction.visible-condition/can-use?";
            public const string CantUse = "interaction.visible-condition/cant-use?";
            public const string CanRecycle = "interaction.visible-condition/can-recycle?";
            public const string CanTransfer = "interaction.visible-condition/can-transfer?";
            public const string CanAcceptTransfer = "interaction.visible-condition/can-accept-transfer?";
            public const string CanCancelTransfer = "interaction.visible-condition/can-cancel-transfer?";
            public const string IsMobile = "interaction.visible-condition/is-mobile";
            public const string IsDesktop = "interaction.visible-condition/is-desktop";
        }

        /// <summary>
        /// These are per-interaction keys under interaction/. There are five colour states plus two
        /// title colours. ShowFrom and ShowTo are interaction/show-from and interaction/show-to,
        /// separate from the Lifetime keys lifetime/from and lifetime/to.
        /// </summary>
        public static class NsInteractions {
            public const string Scene = "interaction/scene";
            public const string Title = "interaction/title";
            public const string VisibleCondition = "interaction/visible-condition";
            public const string OnClick = "interaction/on-click";
            public const string Description = "interaction/description";
            public const string Color = "interaction/color";
            public const string HighlightedColor = "interaction/highlighted-color";
            public const string PressedColor = "interaction/pressed-color";
            public const string SelectedColor = "interaction/selected-color";
            public const string DisabledColor = "interaction/disabled-color";
            public const string TitleColorTop = "interaction/title-color-top";
            public const string TitleColorBottom = "interaction/title-color-bottom";
            public const string TipIcon = "interaction/tip-icon";
            public const string TipText = "interaction/tip-text";
            public const string Priority = "interaction/priority";
            public const string ShowFrom = "interaction/show-from";
            public const string ShowTo = "interaction/show-to";
            /// <summary>
            /// Platforms is interaction/platforms, distinct from NsStore.Platforms,
            /// store/platforms. The visible-condition values IsMobile and IsDesktop are separate
            /// strings again.
            /// </summary>
            public const string Platforms = "interaction/platforms";
            public const string SortIndex = "interaction/sort-index";
        }

        /// <summary>
        /// The eleven type names match NsEffectShow's, so interactive/type-rose and
        /// effect-show/type-rose differ only in the part before the slash. As there, the values
        /// share the namespace of their key, interactive/type.
        /// </summary>
        public static class NsInteractiveSender {
            public const string DeskMateAvailable = "interactive/deskmate-available";
            public const string AutoAccept = "interactive/auto-accept";
            public const string Duration = "interactive/duration";
            /// <summary>
            /// ShowEffectType is interactive/show-effect-type, which is also the start of
            /// ShowEffectTypeStrong and ShowEffectTypeNormal. Only an exact comparison tells the
            /// three apart.
            /// </summary>
            public const string ShowEffectType = "interactive/show-effect-type";
            public const string ShowEffectTypeStrong = "interactive/show-effect-type-strong";
            public const string ShowEffectTypeNormal = "interactive/show-effect-type-normal";
            public const string To = "interactive/to";
            public const string Type = "interactive/type";
            public const string TypeFlower = "interactive/type-flower";
            public const string TypeZan = "interactive/type-zan";
            public const string TypeFlyKiss = "interactive/type-fly-kiss";
            public const string TypeTomato = "interactive/type-tomato";
            public const string TypeRose = "interactive/type-rose";
            public const string TypePaperPlane = "interactive/type-paper-plane";
            public const string TypeEgg = "interactive/type-egg";
            public const string TypeBeer = "interactive/type-beer";
            public const string TypeBrick = "interactive/type-brick";
            public const string TypeChili = "interactive/type-chili";
            public const string TypeReadingGlasses = "interactive/type-reading-glasses";
            /// <summary>
            /// AgreeText and DisAgreeText carry interactive/agree-text and
            /// interactive/disagree-text. The member spells DisAgree with a capital A, but the
            /// string is all lower case.
            /// </summary>
            public const string AgreeText = "interactive/agree-text";
            public const string DisAgreeText = "interactive/disagree-text";
        }

        public static class NsItem {
            public const string ExpiredAt = "item/expired-at";
        }

        /// <summary>
        /// Keys for a level under level/. Upper and Lower, level/upper and level/lower, are
        /// separate from Value, level/value, and NsUser.Levels, user/levels, is another key again.
        /// </summary>
        public static class NsLevel {
            public const string Value = "level/value";
            public const string TotalExp = "level/total-exp";
            public const string ExpInThisLevel = "level/exp-in-this-level";
            public const string ExpNeedByUpgrade = "level/exp-need-by-upgrade";
            public const string Upper = "level/upper";
            public const string Lower = "level/lower";
        }

        /// <summary>
        /// Type is limit/type, and NsPropLimit's keys use the same limit/ prefix, for example
        /// limit/games. One namespace is split across two classes, so a search for limit/ keys must
        /// look in both.
        /// </summary>
        public static class NsLimit {
            public const string Type = "limit/type";
        }

        /// <summary>
        /// A rewards key exists under five prefixes: lottery/, prize/, prop/, recycle/ and option/.
        /// Each is a separate string, and which one applies depends only on the text before the
        /// slash.
        /// </summary>
        public static class NsLottery {
            public const string Rewards = "lottery/rewards";
            public const string Prizes = "lottery/prizes";
        }

        /// <summary>
        /// MahjongTheme and MahjongLayout are keys under mahjong/. The store kinds with matching
        /// names, NsStoreType.MahjongTheme and NsStoreType.MahjongLayout, are different strings
        /// under store.type/.
        /// </summary>
        public static class NsMahjong {
            public const string MahjongTheme = "mahjong/theme";
            public const string MahjongLayout = "mahjong/layout";
        }

        /// <summary>
        /// LayoutSize is mahjong/layout-size, and the three sizes use mahjong.layout-size/, the key
        /// with its slash turned into a dot, for example mahjong.layout-size/xl. LayoutSize is held
        /// here, not in NsMahjong, though it uses the mahjong/ prefix.
        /// </summary>
        public static class NsMahjongLayout {
            public const string LayoutSize = "mahjong/layout-size";
            public const string LayoutSizeM = "mahjong.layout-size/m";
            public const string LayoutSizeL = "mahjong.layout-size/l";
            public const string LayoutSizeXL = "mahjong.layout-size/xl";
        }

        public static class NsMatch3 {
            /// <summary>
            /// The member name spells Match3, but the string spells match-three, as in
            /// match-three/piece-theme and store.type/match-three-piece-theme.
            /// </summary>
            public const string Match3PieceThemeName = "match-three/piece-theme";
        }

        public static class NsMessageContents {
            public const string SenderUser = "message/sender-user";
            /// <summary>
            /// The word order differs between member and text: TextContent is message/content-text.
            /// </summary>
            public const string TextContent = "message/content-text";
        }

        public static class NsOp {
            public const string Name = "op/name";
            /// <summary>
            /// Pull is op/pull. NsPropStore.PullData, prop-store/pull-data, is a separate key with
            /// a longer name part.
            /// </summary>
            public const string Pull = "op/pull";
        }

        /// <summary>
        /// Keys under phone-redeem/, the same name part as NsRewardType.PhoneRedeem,
        /// reward.type/phone-redeem.
        /// </summary>
        public static class NsPhoneRedeem {
            public const string Amout = "phone-redeem/amount";
            public const string PhoneNumber = "phone-redeem/phone-number";
        }

        /// <summary>
        /// The key and its values live in one class. Type is poker-face-style/type, and the values
        /// use poker-face-style.type/, the key with its slash turned into a dot. Landscape is the
        /// start of LandscapeDynamic, so only an exact comparison separates them.
        /// </summary>
        public static class NsPokerFaceStyle {
            public const string Type = "poker-face-style/type";
            public const string Default = "poker-face-style.type/default";
            public const string Landscape = "poker-face-style.type/landscape";
            public const string LandscapeDynamic = "poker-face-style.type/landscape-dynamic";
        }

        /// <summary>
        /// These keys use two namespaces, seat/ and position/, and DeskTopNearSeat and
        /// MetaCoordinate are bare words with no prefix. NsHyperlink.Position, hyperlink/position,
        /// and NsHyperlinkType.Position, hyperlink.type/position, are separate strings from all of
        /// them.
        /// </summary>
        public static class NsPosition {
            public const string SeatIndex = "seat/index";
            public const string PositionCoordinate = "position/coordinate";
            public const string PositionType = "position/type";
            public const string DeskTopNearSeat = "desktop-near-seat";
            public const string MetaCoordinate = "meta-coordinate";
        }

        /// <summary>
        /// The prefix price.type/ is not derived from NsSeed.PriceType, which is seed/price-type,
        /// so these four are matched as whole strings. None is an explicit value and differs from
        /// the key being absent.
        /// </summary>
        public static class NsPriceType {
            public const string Money = "price.type/money";
            public const string Gem = "price.type/gem";
            public const string Wuxing = "price.type/wuxing";
            public const string None = "price.type/none";
        }

        public static class NsPrize {
            /// <summary>
            /// Weight is prize/weight. NsSeedSelector.Weight, show-seed/weight, is a separate key
            /// with the same name part.
            /// </summary>
            public const string Weight = "prize/weight";
            public const string Rewards = "prize/rewards";
        }

        /// <summary>
        /// Most keys here sit under prop/. CategoryId and CategoryOwnlimit repeat NsCategory's
        /// category/ strings, and RecycleEnable and RecycleRewards use recycle/. Selecting prop
        /// fields by the prop/ prefix therefore misses these four.
        /// </summary>
        public static class NsProp {
            public const string Id = "prop/id";
            public const string Name = "prop/name";
            public const string Desc = "prop/description";
            /// <summary>
            /// Appr and Appearance are different keys, prop/appr and prop/appearance, and NsReward
            /// has the same pair, reward/appr and reward/appearance. Neither member of a pair is an
            /// alias of the other.
            /// </summary>
            public const string Appr = "prop/appr";
            public const string Appearance = "prop/appearance";
            public const string Color = "prop/color";
            /// <summary>
            /// ApprLevel's text is prop/appearance-level, the long form, even though the member
            /// uses the short Appr.
            /// </summary>
            public const string ApprLevel = "prop/appearance-level";
            public const string EffectLevel = "prop/effect-level";
            public const string AutoUse = "prop/auto-use";
            public const string Types = "prop/types";
            public const string Owner = "prop/owner";
            /// <summary>
            /// NsPropStatus strings carry prop.status/, which is this key with its slash turned
            /// into a dot.
            /// </summary>
            public const string Status = "prop/status";
            public const string CreatedAt = "prop/created-at";
            public const string Category = "prop/category";
            public const string CategoryId = "category/id";
            public const string CategoryOwnlimit = "category/own-limit";
            public const string Rewards = "prop/rewards";
            public const string ValidFrom = "prop/valid-from";
            public const string ValidTo = "prop/valid-to";
            public const string UsedAt = "prop/used-at";
            /// <summary>
            /// Transferring is the key prop/transferring, separate from the status value
            /// NsPropStatus.Transferring, prop.status/transferring. One does not stand in for the
            /// other.
            /// </summary>
            public const string Transferring = "prop/transferring";
            public const string SortIdx = "prop/sort-index";
            public const string UseDesc = "prop/use-description";
            public const string TransDesc = "prop/trans-description";
            /// <summary>
            /// CanTransfer and CanAcceptTransfer end with a question mark that is part of the text.
            /// NsInteractionVisibleCondition has its own can-transfer? and can-accept-transfer?
            /// values under a different prefix.
            /// </summary>
            public const string CanTransfer = "prop/can-transfer?";
            public const string CanAcceptTransfer = "prop/can-accept-transfer?";
            /// <summary>
            /// UseConds, TransConds and AcceptTransConds are use-conds, transfer-conds and
            /// accept-transfer-conds. The short member names do not match the text word for word.
            /// </summary>
            public const string UseConds = "prop/use-conds";
            public const string TransConds = "prop/transfer-conds";
            public const string AcceptTransConds = "prop/accept-transfer-conds";
            public const string FormerOwners = "prop/former-owners";
            public const string Children = "prop/children";
            public const string Seed = "prop/seed";
            public const string AfterUse = "prop/after-use";
            /// <summary>
            /// The member name is lower-case, and its text is prop/red-pack-receiver, with red-pack
            /// rather than the red-packet used in NsRedPacket's prefix. Lookups must use this exact
            /// text.
            /// </summary>
            public const string redPacketReceiver = "prop/red-pack-receiver";
            public const string Recycle = "prop/recycle";
            /// <summary>
            /// RecycleEnable ends with a question mark that is part of recycle/enable?.
            /// RecycleRewards is recycle/rewards, and neither uses prop/.
            /// </summary>
            public const string RecycleEnable = "recycle/enable?";
            public const string RecycleRewards = "recycle/rewards";
            public const string Task = "prop/task";
            public const string MinAppVersion = "prop/min-app-version";
            public const string Limit = "prop/limit";
            /// <summary>
            /// TransferPlatform is prop/transfer-platform, while the NsTransferPlatform strings
            /// carry transfer-platform/. The slash-to-dot rule would give prop.transfer-platform/,
            /// which is not what those strings use.
            /// </summary>
            public const string TransferPlatform = "prop/transfer-platform";
            public const string Interactions = "prop/interactions";
            /// <summary>
            /// NsPropShareStyle strings carry prop.share-style/, which is ShareStyle,
            /// prop/share-style, with its slash turned into a dot.
            /// </summary>
            public const string ShareStyle = "prop/share-style";
        }

        /// <summary>
        /// Keys under appearance/. HaloUI, appearance/halo-ui, is the source of NsHalo's
        /// appearance.halo-ui/ prefix. NsTransportation.GiftBoxType, appearance/container-body, is
        /// in this same namespace though it belongs to another class.
        /// </summary>
        public static class NsPropAppearance {
            public const string Body = "appearance/body";
            public const string Shell = "appearance/shell";
            public const string Level = "appearance/level";
            /// <summary>
            /// ShowTags is appearance/show-tags in the plural, while NsPropAppearanceShowTags
            /// values use appearance.show-tag/ in the singular. Deriving the value prefix from this
            /// key's text by the slash-to-dot rule would produce show-tags and match none of them.
            /// </summary>
            public const string ShowTags = "appearance/show-tags";
            public const string Color = "appearance/color";
            public const string HaloUI = "appearance/halo-ui";
            public const string Description = "appearance/description";
            public const string SubBody = "appearance/sub-body";
            public const string HonorLevel = "appearance/honor-level";
            public const string EffectDuration = "appearance/effect-duration";
            public const string ShellCustomContent = "appearance/shell-custom-content";
            public const string ShellColor = "appearance/shell-color";
            public const string AppearanceBodyImageUrl = "appearance/body-image-url";
        }

        public static class NsPropAppearanceShowTags {
            public const string WinWin = "appearance.show-tag/win-win";
            public const string LimitedTime = "appearance.show-tag/limited-time";
            public const string Battle = "appearance.show-tag/battle";
            public const string WinWinGuide = "appearance.show-tag/win-win-guide";
            public const string DailySignIn = "appearance.show-tag/daily-sign-in";
            public const string Tournament = "appearance.show-tag/tournament";
            public const string MainlineTask = "appearance.show-tag/mainline-task";
            public const string ShoppingGuide = "appearance.show-tag/shopping-guide";
            public const string Encourage = "appearance.show-tag/encourage";
            public const string DropOnTable = "appearance.show-tag/drop-on-table";
            /// <summary>
            /// NoShowing's text is the start of the three NoShowing values below it. A StartsWith
            /// test on appearance.show-tag/no-showing would therefore match all four, while an
            /// exact comparison separates them. WinWin and WinWinGuide overlap the same way.
            /// </summary>
            public const string NoShowing = "appearance.show-tag/no-showing";
            public const string NoShowingWhenGet = "appearance.show-tag/no-showing-when-get";
            public const string NoShowingOnPropBar = "appearance.show-tag/no-showing-on-prop-bar";
            public const string NoShowingAfterUse = "appearance.show-tag/no-showing-after-use";
            public const string UseViaBox = "appearance.show-tag/use-via-box";
            public const string ShowInFriendHome = "appearance.show-tag/show-in-friend-home";
            public const string ShowShellPropPanel = "appearance.show-tag/show-shell-prop-panel";
        }

        public static class NsPropLimit {
            public const string Games = "limit/games";
            /// <summary>
            /// BetRange is limit/bet-range. NsStore.BetRange, store/bet-range, is a separate key
            /// with the same name part.
            /// </summary>
            public const string BetRange = "limit/bet-range";
            public const string Description = "limit/description";
        }

        public static class NsPropShareStyle {
            public const string Default = "prop.share-style/default";
            public const string Noob = "prop.share-style/noob";
            public const string GameRecord = "prop.share-style/game-record";
        }

        /// <summary>
        /// None of the five status strings is the start of another, so a prefix test and an exact
        /// test give the same answer here. Ok is the literal prop.status/ok.
        /// </summary>
        public static class NsPropStatus {
            public const string Used = "prop.status/used";
            public const string Expired = "prop.status/expired";
            public const string Waiting = "prop.status/waiting";
            public const string Ok = "prop.status/ok";
            public const string Transferring = "prop.status/transferring";
        }

        /// <summary>
        /// Theme is prop-store/theme, and BoothTheme is prop-store.theme/booth, the key with its
        /// slash turned into a dot. The other keys stay under prop-store/.
        /// </summary>
        public static class NsPropStore {
            public const string ShowSeeds = "prop-store/show-seeds";
            public const string DelayShowWhenGaming = "prop-store/delay-show-when-gaming";
            public const string Theme = "prop-store/theme";
            public const string BoothTheme = "prop-store.theme/booth";
            public const string PullData = "prop-store/pull-data";
            public const string FinishBuyAction = "prop-store/finish-buy-action";
            public const string TargetService = "prop-store/target-service";
        }

        public static class NsRank {
            public const string JoinedLifetime = "rank/joined-lifetime";
            public const string Id = "rank/id";
        }

        /// <summary>
        /// Action and Target are keys whose values sit in NsAction and NsTarget, with the prefixes
        /// record.action/ and record.target/ built by the slash-to-dot rule. Inside NsRecord the
        /// name Action resolves to record/action, not to the bare Kw.Action, which needs full
        /// qualification here.
        /// </summary>
        public static class NsRecord {
            public const string RecordCode = "record/record-code";
            public const string Action = "record/action";
            public const string Target = "record/target";
            public const string Label = "record/label";

            // record/action
            public static class NsAction {
                public const string Play = "record.action/play";
                public const string Upload = "record.action/upload";
                public const string AddLabel = "record.action/add-label";
                /// <summary>
                /// DeleteLabel's text is record.action/remove-label, so the member name and the
                /// wire word differ; search for remove-label when tracing it. Delete is a separate
                /// value, record.action/delete.
                /// </summary>
                public const string DeleteLabel = "record.action/remove-label";
                public const string Delete = "record.action/delete";
                public const string Share = "record.action/share";
            }

            // record/target
            public static class NsTarget {
                public const string Code = "record.target/code";
                public const string LocalLatest = "record.target/local-latest";
            }
        }

        /// <summary>
        /// View is record-manager/view, and NsView values use record-manager.view/, the key with
        /// its slash turned into a dot.
        /// </summary>
        public static class NsRecordManager {
            public const string View = "record-manager/view";

            public static class NsView {
                public const string History = "record-manager.view/history";
                public const string Collection = "record-manager.view/collection";
                public const string Shared = "record-manager.view/shared";
                /// <summary>
                /// Close sits among the view values as record-manager.view/close and is compared
                /// like the other views, not as a separate key.
                /// </summary>
                public const string Close = "record-manager.view/close";
            }
        }

        /// <summary>
        /// Amount, Sender, ActName and Wishing use red-packet/, while Webpage is the bare
        /// authorize-url with no prefix. It also differs from NsShare.NsContent.Webpage,
        /// share.content/webpage.
        /// </summary>
        public static class NsRedPacket {
            public const string Amount = "red-packet/amount";
            public const string Sender = "red-packet/sender";
            public const string ActName = "red-packet/act-name";
            public const string Wishing = "red-packet/wishing";
            public const string Webpage = "authorize-url";
        }

        /// <summary>
        /// Id and Name are region/ keys. NsUser.Region, user/region, and NsTrash.Region,
        /// trash/region, are separate strings.
        /// </summary>
        public static class NsRegion {
            public const string Id = "region/id";
            public const string Name = "region/name";
        }

        /// <summary>
        /// Type is respond/type, and the two values use respond.type/, the key with its slash
        /// turned into a dot, held in the same class.
        /// </summary>
        public static class NsRespondType {
            public const string Type = "respond/type";
            // respond/type
            public const string Accept = "respond.type/accept";
            public const string Refuse = "respond.type/refuse";
        }

        /// <summary>
        /// Keys for one reward under reward/. NsRewardType strings carry reward.type/, which is
        /// Type with its slash turned into a dot.
        /// </summary>
        public static class NsReward {
            public const string Type = "reward/type";
            public const string Name = "reward/name";
            public const string Seed = "reward/seed";
            public const string Appr = "reward/appr";
            public const string Color = "reward/color";
            public const string Store = "reward/store";
            public const string Appearance = "reward/appearance";
            public const string Show = "reward/show";
            public const string EffectLevel = "reward/effect-level";
            public const string Tips = "reward/tips";
            public const string From = "reward/from";
            public const string Content = "reward/content";
            public const string SortIndex = "reward/sort-index";
        }

        public static class NsRewardType {
            public const string Wuxing = "reward.type/wuxing";
            public const string Seed = "reward.type/seed";
            public const string Store = "reward.type/store";
            public const string AccumulatedStore = "reward.type/accumulated-store";
            /// <summary>
            /// Goods is reward.type/real, so the member name and the wire word differ.
            /// </summary>
            public const string Goods = "reward.type/real";
            public const string PhoneRedeem = "reward.type/phone-redeem";
            public const string Task = "reward.type/task";
            public const string Lottery = "reward.type/lottery";
            public const string Gem = "reward.type/gem";
            public const string RedPacket = "reward.type/red-packet";
            public const string NickName = "reward.type/nick-name";
            public const string Experience = "reward.type/experience";
            /// <summary>
            /// Select is reward.type/select, and its name part matches NsSelect's prefix in
            /// select/options. NsSelectOption's keys use option/.
            /// </summary>
            public const string Select = "reward.type/select";
        }

        /// <summary>
        /// Action is rtc/action, and the Actions values use rtc.action/, the key with its slash
        /// turned into a dot. OpenMic and Silence below end in a question mark that is part of
        /// their text.
        /// </summary>
        public static class NsRtcHyperlink {
            public const string RoomId = "rtc/room-id";
            public const string Action = "rtc/action";
            public static class Actions {
                public const string Ready = "rtc.action/ready";
                public const string Join = "rtc.action/join";
                public const string Leave = "rtc.action/leave";
                public const string Mute = "rtc.action/mute";
                public const string Unmute = "rtc.action/unmute";
            }

            // Whether mic is open when first entering room
            public const string OpenMic = "rtc/open-mic?";

            // online participants
            // It is partially sync from relay server
            public const string Participants = "rtc/participants";

            // Whether allow sending or receiving messages
            public const string Silence = "rtc/silence?";
        }

        /// <summary>
        /// Keys under seed/, including four product id keys. PriceType is seed/price-type, while
        /// the price values in NsPriceType use price.type/, a prefix that is not built from this
        /// key.
        /// </summary>
        public static class NsSeed {
            public const string Id = "seed/id";
            public const string AppleProductId = "seed/apple-product-id";
            public const string HuaweiProductId = "seed/hw-product-id";
            public const string XiaomiProductId = "seed/xiaomi-product-id";
            public const string IapProductId = "seed/iap-product-id";
            public const string Price = "seed/price";
            public const string PriceType = "seed/price-type";
            /// <summary>
            /// Sale ends with a question mark that is part of seed/sale?.
            /// NsInteractionVisibleCondition.Sale, interaction.visible-condition/sale?, is a
            /// different string.
            /// </summary>
            public const string Sale = "seed/sale?";
            public const string ValidStart = "seed/valid-start";
            public const string ValidStop = "seed/valid-stop";
            public const string ValidStopDescription = "seed/valid-stop-description";
            /// <summary>
            /// StartType and StopType are keys, and the TimeType values below use time.type/. That
            /// prefix is not built from either key, so the values are matched as whole strings.
            /// NsStore.StopType, store/stop-type, is yet another key.
            /// </summary>
            public const string StartType = "seed/start-type";
            public const string StopType = "seed/stop-type";
            public const string BuyAppearance = "seed/buy-appearance";
            public const string PriceAppearance = "seed/price-appearance";
            public const string PriceDescription = "seed/price-description";

            /// <summary>
            /// These keys use buy-appearance/, not seed/, although BuyAppearance itself is
            /// seed/buy-appearance. PayChannel's text is buy-appearance/channel, without the pay
            /// part.
            /// </summary>
            public static class NsBuyAppearance {
                public const string IsShow = "buy-appearance/is-show";
                public const string PayChannel = "buy-appearance/channel";
                public const string TipIcon = "buy-appearance/tip-icon";
                public const string TipText = "buy-appearance/tip-text";
            }

            /// <summary>
            /// Duration and Absolute come first, then seven With values in no size order. Nothing
            /// in this class ranks them, so any ordering has to be supplied by the code that reads
            /// them.
            /// </summary>
            public static class TimeType {
                public const string Duration = "time.type/duration";
                public const string Absolute = "time.type/absolute";
                public const string WithDay = "time.type/with-day";
                public const string WithYear = "time.type/with-year";
                public const string WithMonth = "time.type/with-month";
                public const string WithWeek = "time.type/with-week";
                public const string WithHour = "time.type/with-hour";
                public const string WithMinute = "time.type/with-minute";
                public const string WithSecond = "time.type/with-second";
            }
        }

        /// <summary>
        /// ShowSeeds is seed-selector/show-seeds, but ShowSeedId and Weight use show-seed/, a
        /// different namespace, so the seed-selector/ prefix will not find them.
        /// NsPropStore.ShowSeeds, prop-store/show-seeds, is a separate key with the same name part.
        /// </summary>
        public static class NsSeedSelector {
            public const string ShowSeeds = "seed-selector/show-seeds";
            public const string ShowSeedId = "show-seed/id";
            public const string Weight = "show-seed/weight";
        }

        /// <summary>
        /// The member names here, in NsSelectOption and in NsSensitive are lower-case. The strings
        /// are select/options, option/name, option/rewards and sensitive/words.
        /// </summary>
        public static class NsSelect {
            public const string options = "select/options";
        }

        public static class NsSelectOption {
            public const string name = "option/name";
            public const string rewards = "option/rewards";
        }

        public static class NsSensitive {
            public const string words = "sensitive/words";
        }

        /// <summary>
        /// Keys describing a game server under server/. LoginAutoQueue ends with a question mark
        /// that is part of the text. Table is server/table, while NsServerTable's keys use table/.
        /// </summary>
        public static class NsServer {
            public const string Name = "server/name";
            /// <summary>
            /// GameType is server/game-type. The ServerGame strings at the end of Kw, such as ddz
            /// or big-two, share no prefix with it and are compared whole.
            /// </summary>
            public const string GameType = "server/game-type";
            public const string Address = "server/address";
            public const string Port = "server/port";
            public const string BetCount = "server/bet-count";
            public const string PlayerCount = "server/player-count";
            public const string MaxPlayer = "server/max-player";
            public const string MaxRoom = "server/max-room";
            public const string LoginAutoQueue = "server/login-auto-queue?";
            /// <summary>
            /// EnterRoomLimit and EnterRoomUpper are two keys, server/enter-room-limit and
            /// server/enter-room-upper. Limit, server/limit, is a third.
            /// </summary>
            public const string EnterRoomLimit = "server/enter-room-limit";
            public const string EnterRoomUpper = "server/enter-room-upper";
            public const string Limit = "server/limit";
            public const string Table = "server/table";
        }

        public static class NsServerTable {
            /// <summary>
            /// Number's text is table/no, shorter than the member name.
            /// </summary>
            public const string Number = "table/no";
            public const string MaxRound = "table/max-round";
        }

        /// <summary>
        /// Channel is share/channel, and the Channels values use share.channel/. Content is
        /// share/content, and the NsContent keys use share.content/. In each case the prefix is the
        /// key with its slash turned into a dot.
        /// </summary>
        public static class NsShare {
            public const string Delay = "share/delay";
            public const string Channel = "share/channel";
            public const string Content = "share/content";

            public static class Channels {
                public const string WeChat = "share.channel/wechat";
                public const string WeChatMoments = "share.channel/wechat-moments";
                /// <summary>
                /// NornerioFriend here is share.channel/nornerio-friend, and
                /// NsTransferPlatform.NORNERIOFriend is transfer-platform/nornerio-friend. The
                /// tails match, but the strings differ.
                /// </summary>
                public const string NornerioFriend = "share.channel/nornerio-friend";
                public const string QRCode = "share.channel/qrcode";
            }

            public static class NsContent {
                public const string Type = "share.content/type";
                public const string Title = "share.content/title";
                public const string Desc = "share.content/desc";
                public const string Text = "share.content/text";
                public const string Image = "share.content/image";
                /// <summary>
                /// Screenshot is share.content/screenshot, distinct from
                /// NsHyperlinkType.Screenshot, hyperlink.type/screenshot.
                /// </summary>
                public const string Screenshot = "share.content/screenshot";
                public const string Webpage = "share.content/webpage";
            }
        }

        /// <summary>
        /// EffectLevel is show/effect-level. NsProp.EffectLevel is prop/effect-level and
        /// NsReward.EffectLevel is reward/effect-level: three keys with one name part.
        /// </summary>
        public static class NsShow {
            public const string EffectLevel = "show/effect-level";
        }

        /// <summary>
        /// Standing is the start of StandingGroup's text, and StandUp is stand-up, not standing.
        /// Exact comparison keeps each of them apart.
        /// </summary>
        public static class NsStanceType {
            public const string Standing = "avatar-anim.stance/standing";
            public const string StandUp = "avatar-anim.stance/stand-up";
            public const string SitDown = "avatar-anim.stance/sit-down";
            public const string Jump = "avatar-anim.stance/jump";
            public const string DressUp = "avatar-anim.stance/dress-up";
            public const string Generic = "avatar-anim.stance/generic";
            public const string Move = "avatar-anim.stance/move";
            public const string StandingGroup = "avatar-anim.stance/standing-group";
        }

        /// <summary>
        /// Keys under store/. NsStoreType strings carry store.type/, which is Type with its slash
        /// turned into a dot. Identity, Binding and CustomContent share nothing but the store/
        /// prefix.
        /// </summary>
        public static class NsStore {
            public const string Type = "store/type";
            public const string Name = "store/name";
            public const string Id = "store/id";
            public const string BetRange = "store/bet-range";
            public const string Games = "store/games";
            public const string Platforms = "store/platforms";
            public const string Description = "store/description";
            public const string HighlightDuration = "store/highlight-duration";
            public const string Identity = "store/identity";
            public const string Binding = "store/binding";
            public const string CustomContent = "store/custom-content";
            public const string Interactions = "store/interactions";
            public const string Priority = "store/priority";
            public const string Appearance = "store/appearance";
            /// <summary>
            /// StopType is store/stop-type, while NsSeed.StopType is seed/stop-type.
            /// </summary>
            public const string StopType = "store/stop-type";
            public const string ExpireDescription = "store/expire-description";
        }

        /// <summary>
        /// Several member names differ from their text: HostEffect is store.type/host-fx and
        /// Match3PieceTheme is store.type/match-three-piece-theme. Many name parts here match
        /// NsUser keys, for example store.type/clothes-upper and user/clothes-upper.
        /// </summary>
        public static class NsStoreType {
            public const string TableTopMat = "store.type/table-top-mat";
            public const string TableTopImg = "store.type/table-top-img";
            public const string TableEdgeMat = "store.type/table-edge-mat";
            public const string TableEdgeImg = "store.type/table-edge-img";
            public const string TableAtmosphere = "store.type/table-atmosphere";
            public const string ClothesUpper = "store.type/clothes-upper";
            public const string ClothesLower = "store.type/clothes-lower";
            public const string ClothesShoes = "store.type/clothes-shoes";
            public const string AvatarBodyUpper = "store.type/avatar-body-upper";
            public const string AvatarBodyLower = "store.type/avatar-body-lower";
            public const string AvatarHair = "store.type/avatar-hair";
            public const string AvatarFace = "store.type/avatar-face";
            public const string RoomTheme = "store.type/room-theme";
            public const string GameAction = "store.type/game-action";
            public const string Halo = "store.type/halo";
            public const string Honor = "store.type/honor";
            public const string CountdownTimer = "store.type/countdown-timer";
            public const string Camera = "store.type/camera";
            public const string GameRight = "store.type/game-right";
            public const string ChatRight = "store.type/chat-right";
            public const string AudioRight = "store.type/audio-right";
            public const string MahjongTheme = "store.type/mahjong-theme";
            public const string MahjongLayout = "store.type/mahjong-layout";
            public const string Match3PieceTheme = "store.type/match-three-piece-theme";
            public const string ZiPaiCardTheme = "store.type/zipai-card-theme";
            public const string AvatarDecoration = "store.type/avatar-decoration";
            public const string GameAssistant = "store.type/game-assistant";
            public const string HomeCourt = "store.type/home-court";
            public const string StoryboardRight = "store.type/storyboard-right";
            /// <summary>
            /// TwoFactorAuthentication is store.type/two-factor-authentication, while
            /// NsAuthentication.IsOn uses the shorter two-fa/ prefix.
            /// </summary>
            public const string TwoFactorAuthentication = "store.type/two-factor-authentication";
            public const string RoomSkybox = "store.type/room-skybox";
            public const string HostEffect = "store.type/host-fx";
            public const string PokerFaceStyle = "store.type/poker-face-style";
        }

        /// <summary>
        /// Type is storyboard-right/type, and its one value, MjAskCard, uses
        /// storyboard-right.type/, the key with its slash turned into a dot.
        /// </summary>
        public static class NsStoryboardRight {
            public const string Type = "storyboard-right/type";
            public const string MjAskCard = "storyboard-right.type/mj-ask-card";
        }

        public static class NsSystem {
            public const string Now = "system/now";
            public const string GameServers = "system/game-servers";
        }

        /// <summary>
        /// Keys under task/. IsMainlineTask ends in a question mark that is part of
        /// task/mainline-task?. NsPropAppearanceShowTags.MainlineTask,
        /// appearance.show-tag/mainline-task, is a separate string.
        /// </summary>
        public static class NsTask {
            public const string Type = "task/type";
            public const string GameType = "task/game-type";
            public const string IsMainlineTask = "task/mainline-task?";
            public const string RewardSeedIds = "task/reward-seed-ids";
            public const string Games = "task/games";
            public const string Servers = "task/servers";
            public const string Lifetime = "task/lifetime";
            /// <summary>
            /// PropId is task/prop-id, separate from NsProp.Id, prop/id, and from
            /// NsHyperlink.PropId, hyperlink/prop-id.
            /// </summary>
            public const string PropId = "task/prop-id";
        }

        public static class NsTaskList {
            public const string AppNames = "task-list/app-names";
        }

        public static class NsThird {
            public const string Keys = "third/keys";
        }

        /// <summary>
        /// Id and Channel are trade/ keys. NsShare.Channel, share/channel, and
        /// NsBuyAppearance.PayChannel, buy-appearance/channel, share only the word channel.
        /// </summary>
        public static class NsTrade {
            public const string Id = "trade/id";
            public const string Channel = "trade/channel";
        }

        /// <summary>
        /// Both values use transfer-platform/. They match NsProp.TransferPlatform,
        /// prop/transfer-platform, only in the name part.
        /// </summary>
        public static class NsTransferPlatform {
            public const string NORNERIOFriend = "transfer-platform/nornerio-friend";
            public const string Wechat = "transfer-platform/wechat";
        }

        /// <summary>
        /// GiftBoxType is appearance/container-body, and the colours use
        /// appearance.container-body/, the key with its slash turned into a dot. The member names
        /// say GiftBox, but the text says container-body.
        /// </summary>
        public static class NsTransportation {
            public const string GiftBoxType = "appearance/container-body";
            public const string GiftBoxTypeRed = "appearance.container-body/red";
            public const string GiftBoxTypeBlue = "appearance.container-body/blue";
            public const string GiftBoxTypePurple = "appearance.container-body/purple";
        }

        public static class NsTrash {
            public const string Id = "trash/id";
            public const string Region = "trash/region";
        }

        public static class NsType {
            public const string Name = "type/name";
            public const string Level = "type/level";
            /// <summary>
            /// SortIdx matches NsProp.SortIdx in name but not in text: type/sort-index against
            /// prop/sort-index.
            /// </summary>
            public const string SortIdx = "type/sort-index";
            public const string TopWhenMatch = "type/top-when-match";
        }

        /// <summary>
        /// Keys for a user under user/. Many name parts match NsStoreType strings, for example
        /// user/room-theme and store.type/room-theme. Halos, Honors and Cameras are plural:
        /// user/halos, user/honors and user/cameras.
        /// </summary>
        public static class NsUser {
            public const string Name = "user/name";
            public const string Gem = "user/gem";
            /// <summary>
            /// Balance and BankBalance are separate keys, user/balance and user/bank-balance. The
            /// reason Kw.BalanceNotEnough is a bare string unrelated to either.
            /// </summary>
            public const string Balance = "user/balance";
            public const string BankBalance = "user/bank-balance";
            public const string Levels = "user/levels";
            public const string Region = "user/region";
            public const string Items = "user/items";
            public const string TableTopMat = "user/table-top-mat";
            public const string TableTopImg = "user/table-top-img";
            public const string TableEdgeMat = "user/table-edge-mat";
            public const string TableEdgeImg = "user/table-edge-img";
            public const string TableAtmosphere = "user/table-atmosphere";
            public const string ClothesUpper = "user/clothes-upper";
            public const string ClothesLower = "user/clothes-lower";
            public const string AvatarHair = "user/avatar-hair";
            public const string AvatarFace = "user/avatar-face";
            /// <summary>
            /// NsUserAvatarGender strings carry user.avatar-gender/, which is this key with its
            /// slash turned into a dot.
            /// </summary>
            public const string AvatarGender = "user/avatar-gender";
            public const string Games = "user/games";
            public const string Addresses = "user/addresses";
            public const string NickName = "user/nick-name";
            public const string GameActions = "user/game-actions";
            public const string Friends = "user/friends";
            public const string RoomTheme = "user/room-theme";
            public const string Halos = "user/halos";
            public const string Honors = "user/honors";
            public const string HonorExperience = "user/honor-experience";
            public const string HonorLevel = "user/honor-level";
            public const string HonorExpToUpgrade = "user/honor-exp-to-upgrade";
            /// <summary>
            /// The member name is lower-case, and its text is user/countdown-timer.
            /// NsStoreType.CountdownTimer, store.type/countdown-timer, shares the name part.
            /// </summary>
            public const string countdownTimer = "user/countdown-timer";
            public const string Cameras = "user/cameras";

            // AudioTag
            // used to mark whether we or our teammates have a mic available in rtc room
            public const string AudioTag = "audio/tag";

            /// <summary>
            /// The lower-case members scene and action are game-action/scene and
            /// game-action/action. The Scenes and Actions values use game-action.scene/ and
            /// game-action.action/, each key with its slash turned into a dot. NsUser.GameActions,
            /// user/game-actions, is a separate key.
            /// </summary>
            public static class GameAction {
                public const string scene = "game-action/scene";
                public const string action = "game-action/action";

                public static class Actions {
                    public const string Classic = "game-action.action/classic";
                    public const string Modern = "game-action.action/modern";
                    public const string BombFireball = "game-action.action/bomb-fireball";
                }

                public static class Scenes {
                    public const string CardBomb = "game-action.scene/card-bomb";
                    public const string CardPlane = "game-action.scene/card-plane";
                    public const string CardMax = "game-action.scene/card-max";
                    public const string CardLast = "game-action.scene/card-last";
                    /// <summary>
                    /// DDZRocket's text is game-action.scene/card-ddz-rocket, with a card- prefix
                    /// that the member name leaves out. FourOfAKind, StraightFlush and KingBomb
                    /// have no card- prefix.
                    /// </summary>
                    public const string DDZRocket = "game-action.scene/card-ddz-rocket";
                    public const string CardTractor = "game-action.scene/card-tractor";
                    public const string FourOfAKind = "game-action.scene/four-of-a-kind";
                    public const string StraightFlush = "game-action.scene/straight-flush";
                    public const string KingBomb = "game-action.scene/king-bomb";
                }
            }
        }

        public static class NsUserAvatarGender {
            public const string Male = "user.avatar-gender/male";
            public const string Female = "user.avatar-gender/female";
        }

        /// <summary>
        /// Amount is wuxing/amount. The same word also appears as a price type, price.type/wuxing,
        /// and as a reward type, reward.type/wuxing.
        /// </summary>
        public static class NsWuxing {
            public const string Amount = "wuxing/amount";
        }

        /// <summary>
        /// ZiPaiCardTheme is zipai-card/theme, and NsStoreType.ZiPaiCardTheme is
        /// store.type/zipai-card-theme. The member names match, but the texts do not.
        /// </summary>
        public static class NsZiPaiCard {
            public const string ZiPaiCardTheme = "zipai-card/theme";
        }

        /// <summary>
        /// Short codes with no namespace and no slash. Most are the member name in lower case, but
        /// CDD is big-two, XiaoXiaoLe and JiBuQi are hyphenated, and MsxyEasy and MsxyDevil use an
        /// underscore. Compare them as whole strings.
        /// </summary>
        public static class ServerGame {
            public const string PHZ = "phz";
            public const string HGW = "hgw";
            public const string BYZP = "byzp";
            public const string CSMJ = "csmj";
            public const string NCMJ = "ncmj";
            public const string ZZMJ = "zzmj";
            public const string HZZZMJ = "hzzzmj";
            public const string PDK = "pdk";
            public const string PDK15 = "pdk15";
            public const string EQW = "eqw";
            public const string PRISAVIO = "prisavio";
            public const string SDH = "sdh";
            public const string EDH = "edh";
            public const string NCGZ = "ncgz";
            public const string WELBENO = "welbeno";
            public const string DDZ = "ddz";
            /// <summary>
            /// CDD's text is big-two, unlike most of its neighbours, whose text is their own name
            /// in lower case. A search for cdd will not find this wire value.
            /// </summary>
            public const string CDD = "big-two";
            public const string GD = "gd";
            public const string XiaoXiaoLe = "xiao-xiao-le";
            public const string JiBuQi = "ji-bu-qi";
            public const string MsxyEasy = "msxy_easy";
            public const string MsxyDevil = "msxy_devil";
            /// <summary>
            /// Hall is the bare word hall. It sits with the game codes and shares their flat space,
            /// so no game code can use that text without clashing with it.
            /// </summary>
            public const string Hall = "hall";
        }
    }
}
