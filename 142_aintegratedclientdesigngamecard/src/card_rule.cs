/*
 * Sets up the Clojure namespace nornerio.integrated-client.design.game.card.card-area.card-rule
 * and implements its card-ranking functions as compiled Clojure function objects. Initialize
 * switches into that namespace, refers clojure.core, requires the utils namespace as u and records
 * the namespace in *loaded-libs*, then evaluates the numbered rule expressions in order. At run
 * time the updater reads a game type from an area map. When need-rule accepts the area's first id,
 * it rewrites the map's :cards-entity through the function in the cards-with-gd-info or
 * cards-with-eqw-info Var, with ctx and event bound first. The mapper classes read :level-card-num
 * or :main-suit out of the sub-game summary and map a per-card function over the cards; the scorer
 * and calculator classes take that (value, card) shape and attach rank fields to each card entity.
 * Functions are resolved through Var roots each time they are called, so redefining a Var changes
 * later calls.
 */
using System;
using clojure.lang;

/// <summary>
/// The namespace expression runs first, making card-rule the current namespace and loading utils
/// under the alias u; the card_rule_expr steps then run one by one in their numbered order.
/// </summary>
public static class CardAreaBootstrap {
    public static void Initialize() {
        nornerio.integrated_client.design.game.card.card_area_expr_3.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_0.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_1.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_2.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_3.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_4.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_5.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_6.eval();
        nornerio.integrated_client.design.game.card.card_area.card_rule_expr_7.eval();
    }
}

/// <summary>
/// Zero-argument function that refers clojure.core into the current namespace and then requires the
/// utils namespace with the alias u, returning whatever require returns. It runs right after in-ns,
/// so both calls act on the card-rule namespace.
/// </summary>
public class CardRuleRequirer : AFunction {
    internal static readonly Var ReferVar = RT.var("clojure.core", "refer");
    internal static readonly Var RequireVar = RT.var("clojure.core", "require");
    public override Object invoke() {
        // The empty binding frame is always popped in finally, even when require throws, so every
        // push stays matched by a pop on this thread.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));
            return ((IFn)(RequireVar.getRawRoot())).invoke(RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"),Keyword.intern(null, "as"),Symbol.intern(null, "u")));
        } finally {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

public class CardRuleLibRegistrar : AFunction {
    internal static readonly Var DerefVar = RT.var("clojure.core","deref");
    internal static readonly Var CommuteVar = RT.var("clojure.core","commute");
    internal static readonly Var ConjVar = RT.var("clojure.core","conj");
    public override Object invoke() {
        return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core","*loaded-libs*")),ConjVar.getRawRoot(),Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-rule"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

namespace nornerio.integrated_client.design.game.card {
public static class card_area_expr_3 {
    /// <summary>
    /// in-ns must come first so that the refer and require inside CardRuleRequirer act on the
    /// card-rule namespace rather than on whichever namespace was current before.
    /// </summary>
    public static void eval() {
        ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-rule"));
        ((IFn)(new CardRuleRequirer())).invoke();
        if(!Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-rule").Equals(Symbol.intern(null, "clojure.core"))) {
            LockingTransaction.runInTransaction(new CardRuleLibRegistrar());
        }
    }
}
}

public class CardRankScorer : AFunction
{
    internal static readonly Keyword SuitKey = Keyword.intern(null, "suit");
    /// <summary>
    /// Namespaced key whose value is one of the two :face-type/ keywords below or nil.
    /// </summary>
    internal static readonly Keyword FaceTypeKey = Keyword.intern("card-effect", "face-type");
    internal static readonly Keyword NumKey = Keyword.intern(null, "num");
    internal static readonly Keyword GroupBasicRankKey = Keyword.intern(null, "group-basic-rank");
    internal static readonly Keyword RKey = Keyword.intern(null, "r");
    internal static readonly Keyword LevelCardKey = Keyword.intern("face-type", "level-card");
    internal static readonly Keyword RareCardKey = Keyword.intern(null, "rare-card?");
    internal static readonly Keyword CardKey = Keyword.intern(null, "card");
    internal static readonly Keyword GroupHeartLevelRankKey = Keyword.intern(null, "group-heart-level-rank");
    internal static readonly Keyword HKey = Keyword.intern(null, "h");
    internal static readonly Keyword HeartLevelCardKey = Keyword.intern("face-type", "heart-level-card");
    internal static readonly Keyword BKey = Keyword.intern(null, "b");
    internal static readonly Keyword ReplaceableCardKey = Keyword.intern(null, "replaceable-card?");
    internal static readonly Keyword CardRankKey = Keyword.intern(null, "card-rank");
    /// <summary>
    /// The Var root is used as a lookup map from card number to rank; any number missing from it
    /// ranks 0.
    /// </summary>
    internal static readonly Var NumRankAceBiggestVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils","num-rank-a-biggest");
    internal static readonly Var AssocVar = RT.var("clojure.core","assoc");
    internal static readonly Var SeqVar = RT.var("clojure.core","seq");
    internal static readonly Var PlusVar = RT.var("clojure.core","+");
    internal static readonly Var EqualsVar = RT.var("clojure.core","=");
    internal static readonly Var IsSeqVar = RT.var("clojure.core","seq?");
    internal static readonly Var MultiplyVar = RT.var("clojure.core","*");
    /// <summary>
    /// The Var root is used as a lookup map from suit to suit rank, giving 0 for an unknown or
    /// missing suit.
    /// </summary>
    internal static readonly Var SuitRankDefaultVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils","suit-rank-default");
    /// <summary>
    /// card-with-gd-info: ranks one card entity for gd. The level number ranks above the ace and below
    /// the jokers; the heart level card is the wild (rare, replaceable) card and groups on its own.
    /// </summary>
    public override Object invoke(Object level_card_num, Object card) {
        // Suit and number are read from the nested :card map, but the rank fields are added to the
        // outer card entity, and assoc keeps its other keys.
        Object map__c = CardKey.invoke(card);
        Object map__c_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(map__c);
        // Map destructuring: a seq of alternating keys and values under :card is first turned into
        // a hash map, while a map or nil is used as is; on nil, RT.get yields nil for both suit
        // and num.
        Object map__c_map = ((map__c_seq is bool) ? (bool)map__c_seq : map__c_seq!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__c)))) : map__c;
        Object suit = RT.get(map__c_map, SuitKey);
        Object num = RT.get(map__c_map, NumKey);
        // Level is tested with Clojure = before the joker checks, so a card whose number equals
        // level_card_num always gets 15, whatever its suit.
        bool level = RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(num, level_card_num));
        bool heart_level = level && RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(suit, HKey));
        // Jokers are recognised by num :b (16) and :r (17); every other number goes through the
        // lookup map.
        Object num_rank = level ? (Object)15L
            : RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(num, BKey)) ? (Object)16L
            : RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(num, RKey)) ? (Object)17L
            : RT.get(NumRankAceBiggestVar.getRawRoot(), num, 0L);
        // rank is 10 times num_rank plus the suit rank. Example: a red joker with no suit gives 10
        // × 17 + 0 = 170, and a level card whose suit ranks 3 gives 153. The number leads the
        // order only while suit ranks stay below 10.
        Object rank = ((IFn)PlusVar.getRawRoot()).invoke(((IFn)MultiplyVar.getRawRoot()).invoke(10L, num_rank), RT.get(SuitRankDefaultVar.getRawRoot(), suit, 0L));
        // Only the heart level card gets group-heart-level-rank 100 and true for both rare-card?
        // and replaceable-card?. Other level cards get :face-type/level-card, and non-level cards
        // get a nil face type, 0 and false.
        Object face_type = heart_level ? HeartLevelCardKey : level ? LevelCardKey : null;
        return ((IFn)AssocVar.getRawRoot()).invoke(card, CardRankKey, rank, GroupBasicRankKey, num_rank, GroupHeartLevelRankKey, heart_level ? (Object)100L : (Object)0L, FaceTypeKey, face_type, RareCardKey, heart_level ? (Object)Magic.Constants.True : (Object)Magic.Constants.False, ReplaceableCardKey, heart_level ? (Object)Magic.Constants.True : (Object)Magic.Constants.False);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

/// <summary>
/// Three-argument function (first map, second map, cards) that finds the current level number and
/// returns a lazy sequence of the cards. Each card is passed through the card-with-gd-info Var's
/// function, with the level number bound as its first argument.
/// </summary>
public class GdInfoCardMapper : AFunction
{
    internal static readonly Keyword FSubGameSummaryKey = Keyword.intern("design","f-sub-game-summary");
    internal static readonly Keyword StateKey = Keyword.intern(null, "state");
    internal static readonly Keyword LevelCardNumKey = Keyword.intern(null, "level-card-num");
    internal static readonly Var CardWithGdInfoVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule","card-with-gd-info");
    internal static readonly Var PartialVar = RT.var("clojure.core","partial");
    internal static readonly Var SeqVar = RT.var("clojure.core","seq");
    internal static readonly Var MapVar = RT.var("clojure.core","map");
    internal static readonly Var IsSeqVar = RT.var("clojure.core","seq?");
    public override Object invoke(Object p__10698, Object p__10699, Object cards) {
        Object map__10700 = p__10698;
        Object map__10700_2001 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10700);
        Object map__10700_2002 = ((map__10700_2001 is bool) ? (bool)map__10700_2001 : map__10700_2001!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10700)))) : map__10700;
        // The :design/f-sub-game-summary value must be callable; when it is absent, RT.get returns
        // null and the invoke below throws.
        Object sub_game = RT.get(map__10700_2002, FSubGameSummaryKey);
        Object map__10701 = p__10699;
        Object map__10701_2003 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10701);
        Object map__10701_2004 = ((map__10701_2003 is bool) ? (bool)map__10701_2003 : map__10701_2003!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10701)))) : map__10701;
        Object state = RT.get(map__10701_2004, StateKey);
        // The summary function is applied to the second map's :state, and its result is
        // destructured like the inputs; a missing :level-card-num passes nil on as the level
        // number.
        Object map__10702 = ((IFn)sub_game).invoke(state);
        Object map__10702_2005 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10702);
        Object map__10702_2006 = ((map__10702_2005 is bool) ? (bool)map__10702_2005 : map__10702_2005!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10702)))) : map__10702;
        Object level_card_num = RT.get(map__10702_2006, LevelCardNumKey);
        // clojure.core/map is lazy, so the per-card function runs only as the result is consumed,
        // and it is the Var root read here at invocation time.
        return ((IFn)MapVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(CardWithGdInfoVar.getRawRoot(),level_card_num),cards);
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

/// <summary>
/// Two-argument per-card function (main_suit, card) that decides whether the card is trump and
/// returns the card entity with :trump-card?, :card-rank and :group-basic-rank added.
/// </summary>
public class BasicRankCalculator : AFunction
{
    internal static readonly Keyword SuitKey = Keyword.intern(null, "suit");
    internal static readonly Keyword NumKey = Keyword.intern(null, "num");
    internal static readonly Keyword GroupBasicRankKey = Keyword.intern(null, "group-basic-rank");
    internal static readonly Keyword DeckIdKey = Keyword.intern(null, "deck-id");
    internal static readonly Keyword CardKey = Keyword.intern(null, "card");
    internal static readonly Keyword CardRankKey = Keyword.intern(null, "card-rank");
    internal static readonly Keyword TrumpCardKey = Keyword.intern(null, "trump-card?");
    /// <summary>
    /// The Var root is called as a function on the card number; any truthy result makes the card
    /// trump, whatever its suit.
    /// </summary>
    internal static readonly Var EqwConstantMainNumsVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule","eqw-constant-main-nums");
    internal static readonly Var AssocVar = RT.var("clojure.core","assoc");
    internal static readonly Var SeqVar = RT.var("clojure.core","seq");
    internal static readonly Var PlusVar = RT.var("clojure.core","+");
    internal static readonly Var EqualsVar = RT.var("clojure.core","=");
    internal static readonly Var IsSeqVar = RT.var("clojure.core","seq?");
    internal static readonly Var MultiplyVar = RT.var("clojure.core","*");
    internal static readonly Var SuitRankDefaultVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils","suit-rank-default");
    /// <summary>
    /// The Var root is used as a lookup map from number to group rank, giving 0 for an unknown
    /// number.
    /// </summary>
    internal static readonly Var EqwNumRankVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule","eqw-num-rank");
    public override Object invoke(Object main_suit, Object card) {
        Object map__10775 = CardKey.invoke(card);
        Object map__10775_2007 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10775);
        Object map__10775_2008 = ((map__10775_2007 is bool) ? (bool)map__10775_2007 : map__10775_2007!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10775)))) : map__10775;
        Object suit = RT.get(map__10775_2008, SuitKey);
        Object num = RT.get(map__10775_2008, NumKey);
        Object deck_id = RT.get(map__10775_2008, DeckIdKey);
        Object str_num = ((IFn)EqwConstantMainNumsVar.getRawRoot()).invoke(num);
        // Clojure or: the card is trump when its number is one of the constant main numbers, and
        // otherwise when its suit equals main_suit by Clojure =. With a nil main_suit, only cards
        // without a suit match.
        bool trump = RT.booleanCast(((str_num is bool) ? (bool)str_num : str_num!=null) ? str_num : ((IFn)EqualsVar.getRawRoot()).invoke(suit,main_suit));
        Object group_basic = RT.get(EqwNumRankVar.getRawRoot(), num, 0L);
        Object suit_n = RT.get(SuitRankDefaultVar.getRawRoot(), suit, 0L);
        // The value stored under :group-basic-rank is 1000 for every trump card and the suit rank
        // otherwise, so all trumps share one group while side cards group by suit; the
        // eqw-num-rank value only feeds the packed :card-rank.
        Object card_rank = trump ? (Object)1000L : suit_n;
        // same_suit is computed apart from trump, so a constant main number of the main suit gets
        // an extra 100 over the same number in another suit. A nil or false deck id adds 0.
        Object same_suit = ((IFn)EqualsVar.getRawRoot()).invoke(suit,main_suit);
        // The rank packs five fields by weight: trump 10000, number group 1000 each, main-suit
        // match 100, suit order 10 each, then deck id. Example: a trump card of the main suit with
        // group rank 3, suit rank 2 and deck id 1 gives 10000 + 3000 + 100 + 20 + 1 = 13121. Within
        // a group the number leads; a side ace (11000 + suit and deck) still ranks below the
        // smallest trump, the main suit's 3 (10000 + 1000 + 100), while suit rank and deck id stay
        // below 10.
        Object rank = ((IFn)PlusVar.getRawRoot()).invoke(
            10000L * (trump ? 1L : 0L),
            ((IFn)MultiplyVar.getRawRoot()).invoke(1000L, group_basic),
            100L * (((same_suit is bool) ? (bool)same_suit : same_suit!=null) ? 1L : 0L),
            ((IFn)MultiplyVar.getRawRoot()).invoke(10L, suit_n),
            ((deck_id is bool) ? (bool)deck_id : deck_id!=null) ? deck_id : (Object)0L);
        return ((IFn)AssocVar.getRawRoot()).invoke(card,TrumpCardKey,trump ? (Object)Magic.Constants.True : (Object)Magic.Constants.False,CardRankKey,rank,GroupBasicRankKey,card_rank);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

/// <summary>
/// Takes the same lookup path as the level-number mapper, but reads :main-suit from the sub-game
/// summary and maps the card-with-eqw-info Var's function over the cards with that suit bound
/// first.
/// </summary>
public class EqwInfoCardMapper : AFunction
{
    internal static readonly Keyword MainSuitKey = Keyword.intern((string)null, "main-suit");
    internal static readonly Keyword FSubGameSummaryKey = Keyword.intern("design","f-sub-game-summary");
    internal static readonly Keyword StateKey = Keyword.intern((string)null, "state");
    internal static readonly Var CardWithEqwInfoVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule","card-with-eqw-info");
    internal static readonly Var PartialVar = RT.var("clojure.core","partial");
    internal static readonly Var SeqVar = RT.var("clojure.core","seq");
    internal static readonly Var MapVar = RT.var("clojure.core","map");
    internal static readonly Var IsSeqVar = RT.var("clojure.core","seq?");
    public override Object invoke(Object p__10773, Object p__10774, Object cards) {
        Object map__10776 = p__10773;
        Object map__10776_2009 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10776);
        Object map__10776_2010 = ((map__10776_2009 is bool) ? (bool)map__10776_2009 : map__10776_2009!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10776)))) : map__10776;
        Object sub_game = RT.get(map__10776_2010, FSubGameSummaryKey);
        Object map__10777 = p__10774;
        Object map__10777_2011 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10777);
        Object map__10777_2012 = ((map__10777_2011 is bool) ? (bool)map__10777_2011 : map__10777_2011!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10777)))) : map__10777;
        Object state = RT.get(map__10777_2012, StateKey);
        // Throws when the first map has no callable :design/f-sub-game-summary; a summary without
        // :main-suit passes nil on as the main suit.
        Object map__10778 = ((IFn)sub_game).invoke(state);
        Object map__10778_2013 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10778);
        Object map__10778_2014 = ((map__10778_2013 is bool) ? (bool)map__10778_2013 : map__10778_2013!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10778)))) : map__10778;
        Object main_suit = RT.get(map__10778_2014, MainSuitKey);
        return ((IFn)MapVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(CardWithEqwInfoVar.getRawRoot(),main_suit),cards);
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

/// <summary>
/// Three-argument function (ctx, event, area map) that returns the area map with :cards-entity
/// rewritten by a ranking function when the area needs rules, and returns the destructured area map
/// otherwise.
/// </summary>
public class CardsRuleUpdater : AFunction
{
    internal static readonly Keyword AreaIdKey = Keyword.intern((string)null, "area-id");
    internal static readonly Keyword GameTypeKey = Keyword.intern((string)null, "game-type");
    internal static readonly Keyword GdKey = Keyword.intern((string)null, "gd");
    internal static readonly Keyword CardsEntityKey = Keyword.intern((string)null, "cards-entity");
    internal static readonly Var NthVar = RT.var("clojure.core","nth");
    internal static readonly Var CardsWithEqwInfoVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule","cards-with-eqw-info");
    internal static readonly Var UpdateVar = RT.var("clojure.core","update");
    internal static readonly Var CardsWithGdInfoVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule","cards-with-gd-info");
    internal static readonly Var PartialVar = RT.var("clojure.core","partial");
    internal static readonly Var NeedRuleVar = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule","need-rule");
    internal static readonly Var EqwGameTypesVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils","eqw-game-types");
    internal static readonly Var SeqVar = RT.var("clojure.core","seq");
    internal static readonly Var EqualsVar = RT.var("clojure.core","=");
    internal static readonly Var IsSeqVar = RT.var("clojure.core","seq?");
    public override Object invoke(Object ctx, Object @event, Object p__10806) {
        Object map__10807 = p__10806;
        Object map__10807_2019 = ((IFn)IsSeqVar.getRawRoot()).invoke(map__10807);
        Object map__10807_2020 = ((map__10807_2019 is bool) ? (bool)map__10807_2019 : map__10807_2019!=null) ? (Object)(PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)(map__10807)))) : map__10807;
        // p2 is the destructured map, so an area given as a seq comes back as a hash map even when
        // no update happens.
        Object p2 = map__10807_2020;
        Object game_type = RT.get(map__10807_2020, GameTypeKey);
        Object area_id = RT.get(map__10807_2020, AreaIdKey);
        // Only the first element of :area-id is passed to need-rule; because nth has a nil
        // default, an empty or missing id gives nil.
        Object card = ((IFn)NthVar.getRawRoot()).invoke(area_id,0L,(Object)null);
        Object need_rule = ((IFn)NeedRuleVar.getRawRoot()).invoke(card);
        Object p_f;
        // If need-rule returns a falsy value, no function is chosen. Game type :gd picks
        // cards-with-gd-info, a type accepted by eqw-game-types picks cards-with-eqw-info, and any
        // other type gives nil and leaves the map as it is.
        if (!((need_rule is bool) ? (bool)need_rule : need_rule!=null)) {
            p_f = null;
        } else {
            Object is_gd = ((IFn)EqualsVar.getRawRoot()).invoke(GdKey,game_type);
            if ((is_gd is bool) ? (bool)is_gd : is_gd!=null) {
                p_f = CardsWithGdInfoVar.getRawRoot();
            } else {
                Object is_eqw = ((IFn)EqwGameTypesVar.getRawRoot()).invoke(game_type);
                p_f = ((is_eqw is bool) ? (bool)is_eqw : is_eqw!=null) ? CardsWithEqwInfoVar.getRawRoot() : null;
            }
        }
        // update calls the chosen function with ctx, event and the current :cards-entity value, in
        // that order, and stores the result back; a missing :cards-entity reaches the function as
        // nil.
        return ((p_f is bool) ? (bool)p_f : p_f!=null) ? ((IFn)UpdateVar.getRawRoot()).invoke(p2,CardsEntityKey,((IFn)PartialVar.getRawRoot()).invoke(p_f,ctx,@event)) : p2;
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
