/*
 * Rebuilds the card-group data of a card area map by calling Clojure core functions through vars
 * resolved once per class. CardGroupRegrouper either frames each group and folds those frames into
 * :card-in-groups, or, when the area has no groups, passes each entry of :cards-entity through
 * GroupFrameRemover. FullHouseRegrouper splits the cards of a full-house or
 * connected-pairs/triples group into per-number parts: CardNumReplacer supplies the grouping key,
 * PairScoreCalculator the sort key and CardsPairMapper the output shape. GroupCombiRegroupHandler
 * maps the var group-with-combi-regroup over every group of an area. Functions that may receive a
 * seq where a map is expected first turn it into a hash map.
 */
using System.Runtime;
using clojure.lang;

/// <summary>
/// Three-argument function that takes the design, state and area maps and returns the area with its
/// group frames rebuilt, or with frames stripped from :cards-entity when there are no groups.
/// </summary>
public class CardGroupRegrouper : AFunction {

    /// <summary>
    /// Keywords are interned and vars resolved once, when the class initializes. Each call then
    /// reads the var's root binding through getRawRoot, so redefining a var's root changes later
    /// calls, while thread-local bindings are not seen.
    /// </summary>
    static CardGroupRegrouper() {
        KeyStartLine = Keyword.intern(null, "start-line");
        KeySourceSpan = Keyword.intern(null, "source-span");
        KeyColor = Keyword.intern(null, "color");
        KeyCombi = Keyword.intern(null, "combi");
        KeyFCardCombis = Keyword.intern("design", "f-card-combis");
        KeyEndColumn = Keyword.intern(null, "end-column");
        KeyGroupFrame = Keyword.intern(null, "group-frame");
        KeyCardInGroups = Keyword.intern(null, "card-in-groups");
        KeyCardGroups = Keyword.intern(null, "card-groups");
        KeyState = Keyword.intern(null, "state");
        KeyEntityId = Keyword.intern(null, "entity-id");
        KeyColumn = Keyword.intern(null, "column");
        KeyCard = Keyword.intern(null, "card");
        KeyRenderId = Keyword.intern(null, "render-id");
        KeyLine = Keyword.intern(null, "line");
        KeyCombiType = Keyword.intern(null, "combi-type");
        KeyCards = Keyword.intern(null, "cards");
        KeyEndLine = Keyword.intern(null, "end-line");
        KeyStartColumn = Keyword.intern(null, "start-column");
        KeyCardsEntity = Keyword.intern(null, "cards-entity");
        KeyGroupRankByDrag = Keyword.intern(null, "group-rank-by-drag");
        KeyCardEffectGroupFrame = Keyword.intern("card-effect", "group-frame");
        VarFirst = RT.var("clojure.core", "first");
        VarUpdate = RT.var("clojure.core", "update");
        VarReduce = RT.var("clojure.core", "reduce");
        VarPartial = RT.var("clojure.core", "partial");
        VarSome = RT.var("clojure.core", "some");
        VarAssoc = RT.var("clojure.core", "assoc");
        VarSeq = RT.var("clojure.core", "seq");
        VarDissoc = RT.var("clojure.core", "dissoc");
        VarMap = RT.var("clojure.core", "map");
        VarCombiTypeFrameColor = RT.var("nornerio.integrated-client.design.game.card.card-area.group", "combi-type->frame-color");
        VarSeqP = RT.var("clojure.core", "seq?");
        VarAssocIn = RT.var("clojure.core", "assoc-in");
        VarMapIndexed = RT.var("clojure.core", "map-indexed");
    }

    /// <summary>
    /// Reads :design/f-card-combis from the design, :state from the state map and :card-groups from
    /// the area, then takes one of two branches depending on whether :card-groups is truthy.
    /// </summary>
    public override object invoke(object designArg, object stateArg, object areaArg) {
        object isDesignSeq;
        object design;
        object cardCombis;
        object isStateSeq;
        object stateMap;
        object state;
        object isAreaSeq;
        object area;
        object cardGroups;
        object cardGroupsTest;
        object result;
        IFn mapIndexed;
        CombiFrameBuilder frameBuilder;
        object framedGroups;
        object cardInGroups;
        object reducedCardInGroups;
        // A seq argument, such as a flat key/value list, is turned into a PersistentHashMap so the
        // RT.get lookups below work. Any other value, including an existing map or nil, is used as
        // it is.
        isDesignSeq = ((IFn)VarSeqP.getRawRoot()).invoke(designArg);
        design =
        ((isDesignSeq is bool ? (bool)isDesignSeq : isDesignSeq != null))
        ? PersistentHashMap.create((ISeq)((IFn)VarSeq.getRawRoot()).invoke((ISeq)designArg))
        : designArg;
        // Passed on to CombiFrameBuilder as CardLookup. A missing key yields nil.
        cardCombis = RT.get(design, KeyFCardCombis);
        isStateSeq = ((IFn)VarSeqP.getRawRoot()).invoke(stateArg);
        stateMap =
        ((isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null))
        ? PersistentHashMap.create((ISeq)((IFn)VarSeq.getRawRoot()).invoke((ISeq)stateArg))
        : stateArg;
        state = RT.get(stateMap, KeyState);
        isAreaSeq = ((IFn)VarSeqP.getRawRoot()).invoke(areaArg);
        area = ((isAreaSeq is bool ? (bool)isAreaSeq : isAreaSeq != null)) ? PersistentHashMap.create((ISeq)(object)((IFn)VarSeq.getRawRoot()).invoke((ISeq)areaArg)) : areaArg;
        cardGroups = RT.get(area, KeyCardGroups);
        cardGroupsTest = cardGroups;
        // This is Clojure truthiness: only nil and false fail. An empty group collection is
        // truthy, so it takes the else branch, where map-indexed yields nothing and
        // :card-in-groups comes back unchanged from the reduce.
        if (!((cardGroups is bool ? (bool)cardGroupsTest : cardGroupsTest != null))) {
            // Produces (map GroupFrameRemover cards-entity), a lazy seq. If :cards-entity is
            // absent, map over nil makes it an empty seq. :card-groups and :card-in-groups are
            // left as they are.
            result =
            ((IFn)VarUpdate.getRawRoot()).invoke(
                area, (object)KeyCardsEntity,
                ((IFn)VarPartial.getRawRoot()).invoke(
                    VarMap.getRawRoot(),
                    new GroupFrameRemover()));
        } else {
            // map-indexed calls frameBuilder with (index, group) for each group, starting at index
            // 0.
            mapIndexed = (IFn)VarMapIndexed.getRawRoot();
            frameBuilder = new CombiFrameBuilder();
            // Both fields must be set before the lazy seq from map-indexed is realized, because
            // realization is what calls the builder.
            frameBuilder.CardLookup = cardCombis;
            frameBuilder.state = state;
            // withMeta attaches a metadata map to the function object. framedGroups is lazy, but a
            // lazy seq caches what it realizes, so the reduce and the assoc below see the same
            // framed groups and the builder runs once per group.
            framedGroups =
            mapIndexed.invoke(
                ((IObj)(object)frameBuilder).withMeta(
                                    (IPersistentMap)RT.mapUniqueKeys(
                                                      new object[]
                                                          {
                                                              (object)KeyLine, (object)70, (object)KeyColumn, (object)16
                                                              , (object)KeySourceSpan,
                                                              RT.mapUniqueKeys(
                                                                 (object)KeyStartLine, (object)70, (object)KeyStartColumn, (object)16
                                                                 , (object)KeyEndLine,
                                                                 (object)80, (object)KeyEndColumn, (object)66)
                                                          }))
                , (object)cardGroups);
            // A keyword invoked as a function looks itself up in the area, so this is nil when
            // :card-in-groups is absent. That value is the reduce's starting accumulator.
            cardInGroups = ((IFn)(object)KeyCardInGroups).invoke(area);
            // Folds the framed groups in order into the accumulator, calling GroupFrameReducer
            // with (accumulator, framed group). With no framed groups the starting value is
            // returned as it is.
            reducedCardInGroups =
            ((IFn)VarReduce.getRawRoot()).invoke(
                ((IObj)(object)new GroupFrameReducer()).withMeta(
                                           (IPersistentMap)RT.mapUniqueKeys(
                                                                 new object[]
                                                                     {
                                                                         (object)KeyLine, (object)83, (object)KeyColumn, (object)23
                                                                         , (object)KeySourceSpan,
                                                                         RT.mapUniqueKeys(
                                                                            (object)KeyStartLine, (object)83, (object)KeyStartColumn,
                                                                            (object)23, (object)KeyEndLine, (object)86, (object)KeyEndColumn,
                                                                            (object)42)
                                                                     })), cardInGroups, framedGroups);
            // Replaces :card-groups with the framed, still lazy, seq and :card-in-groups with the
            // reduced value. All other area keys are kept.
            result =
            ((IFn)VarAssoc.getRawRoot()).invoke(
                area, (object)KeyCardGroups, framedGroups, (object)KeyCardInGroups, reducedCardInGroups);
        }
        return result;
    }

    /// <summary>
    /// Reports that only the three-argument call is implemented. The other classes here follow the
    /// same pattern for their own arities.
    /// </summary>
    public override bool HasArity(int arity) {
        switch (arity) {
            case 3: {
                return true;
            }
            default: {
                return false;
            }
        }
    }

    internal static Keyword KeyStartLine;
    internal static Keyword KeySourceSpan;
    internal static Keyword KeyColor;
    internal static Keyword KeyCombi;
    internal static Keyword KeyFCardCombis;
    internal static Keyword KeyEndColumn;
    internal static Keyword KeyGroupFrame;
    internal static Keyword KeyCardInGroups;
    internal static Keyword KeyCardGroups;
    internal static Keyword KeyState;
    internal static Keyword KeyEntityId;
    internal static Keyword KeyColumn;
    internal static Keyword KeyCard;
    internal static Keyword KeyRenderId;
    internal static Keyword KeyLine;
    internal static Keyword KeyCombiType;
    internal static Keyword KeyCards;
    internal static Keyword KeyEndLine;
    internal static Keyword KeyStartColumn;
    internal static Keyword KeyCardsEntity;
    internal static Keyword KeyGroupRankByDrag;
    internal static Keyword KeyCardEffectGroupFrame;
    internal static Var VarFirst;
    internal static Var VarUpdate;
    internal static Var VarReduce;
    internal static Var VarPartial;
    internal static Var VarSome;
    internal static Var VarAssoc;
    internal static Var VarSeq;
    internal static Var VarDissoc;
    internal static Var VarMap;
    internal static Var VarCombiTypeFrameColor;
    internal static Var VarSeqP;
    internal static Var VarAssocIn;
    internal static Var VarMapIndexed;
}

/// <summary>
/// Turns a [num cards] entry, as produced by group-by, into a map that carries only the cards.
/// </summary>
public class CardsPairMapper : AFunction {

    static CardsPairMapper() {
        KeyCards = Keyword.intern(null, "cards");
        VarNth = RT.var("clojure.core", "nth");
    }

    public override APersistentMap invokeTyped(object pair) {
        // nth with a nil default means a short or nil pair gives nil here instead of throwing.
        object num = ((IFn)VarNth.getRawRoot()).invoke(pair, 0L, null);
        object cards = ((IFn)VarNth.getRawRoot()).invoke(pair, 1L, null);
        // The result has exactly one key. For [7 [c1 c2 c3]] it returns {:cards [c1 c2 c3]}.
        return (APersistentMap)(object)RT.mapUniqueKeys((object)KeyCards, cards);
    }

    public override object invoke(object pair) {
        return (object)this.invokeTyped((object)pair);
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 1: {
                return true;
            }
            default: {
                return false;
            }
        }
    }

    internal static Keyword KeyCards;
    internal static Var VarNth;
}

/// <summary>
/// Sort key for a [num cards] entry: 0 − 100 × card count − rank of num. Ascending sort-by
/// therefore puts larger parts first and breaks ties by higher rank.
/// </summary>
public class PairScoreCalculator : AFunction {

    static PairScoreCalculator() {
        VarNth = RT.var("clojure.core", "nth");
        VarMinus = RT.var("clojure.core", "-");
        VarNumRankABiggest = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "num-rank-a-biggest");
        VarCount = RT.var("clojure.core", "count");
        VarMultiply = RT.var("clojure.core", "*");
    }

    public override object invoke(object pair) {
        object num = ((IFn)VarNth.getRawRoot()).invoke(pair, 0L, null);
        object cards = ((IFn)VarNth.getRawRoot()).invoke(pair, 1L, null);
        // The rank comes from looking num up in the root value of num-rank-a-biggest, with 0 when
        // num is absent. Example: 3 cards of rank 4 give −304 and 2 cards of rank 12 give −212, so
        // the triple sorts first. Count beats rank only while rank values stay below 100. checked
        // makes an overflowing product throw instead of wrapping.
        return ((IFn)VarMinus.getRawRoot()).invoke(
            0L, checked(
                100L
                * RT.count(cards)), RT.get(VarNumRankABiggest.getRawRoot(), num, 0L));
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 1: {
                return true;
            }
            default: {
                return false;
            }
        }
    }

    internal static Var VarNth;
    internal static Var VarMinus;
    internal static Var VarNumRankABiggest;
    internal static Var VarCount;
    internal static Var VarMultiply;
}

/// <summary>
/// Grouping key for one card entry: the :num of the card, or of the card it replaces when the entry
/// is a wild card.
/// </summary>
public class CardNumReplacer : AFunction {

    public CardNumReplacer() {
    }

    static CardNumReplacer() {
        KeyNum = Keyword.intern(null, "num");
        KeyCard = Keyword.intern(null, "card");
        VarSeq = RT.var("clojure.core", "seq");
        VarSeqP = RT.var("clojure.core", "seq?");
    }

    public override object invoke(object cardArg) {
        object isSeq;
        object entry;
        object card;
        // Accepts either a map entry or a seq of key/value pairs, destructured the same way as in
        // CardGroupRegrouper.
        isSeq = ((IFn)VarSeqP.getRawRoot()).invoke(cardArg);
        entry =
        ((isSeq is bool ? (bool)isSeq : isSeq != null))
        ? PersistentHashMap.create((ISeq)((IFn)VarSeq.getRawRoot()).invoke((ISeq)cardArg))
        : cardArg;
        card = RT.get(entry, KeyCard);
        // The card itself is the not-found default, so cards absent from replace, or every card
        // when replace is nil, keep their own number.
        return ((IFn)(object)KeyNum).invoke(RT.get(replace, card, card));
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 1: {
                return true;
            }
            default: {
                return false;
            }
        }
    }

    internal static Keyword KeyNum;
    internal static Keyword KeyCard;
    internal static Var VarSeq;
    internal static Var VarSeqP;
    /// <summary>
    /// Lookup from a card to the card it stands in for. It is set per instance by
    /// FullHouseRegrouper before this function is used, so each group gets its own replacement map.
    /// </summary>
    internal object replace;
}

/// <summary>
/// One-argument function applied to a single card group. Its result keeps every key of the group
/// and may add :regroup.
/// </summary>
public class FullHouseRegrouper : AFunction {

    static FullHouseRegrouper() {
        KeyRegroup = Keyword.intern(null, "regroup");
        KeyFullHouse = Keyword.intern(null, "full-house");
        KeyNum = Keyword.intern(null, "num");
        KeyStartLine = Keyword.intern(null, "start-line");
        KeySourceSpan = Keyword.intern(null, "source-span");
        KeyCombi = Keyword.intern(null, "combi");
        KeyReplace = Keyword.intern(null, "replace");
        KeyEndColumn = Keyword.intern(null, "end-column");
        KeyColumn = Keyword.intern(null, "column");
        KeyCard = Keyword.intern(null, "card");
        KeyLine = Keyword.intern(null, "line");
        KeyConnectedTriples = Keyword.intern(null, "connected-triples");
        KeyCombiType = Keyword.intern(null, "combi-type");
        KeyCards = Keyword.intern(null, "cards");
        KeyEndLine = Keyword.intern(null, "end-line");
        KeyStartColumn = Keyword.intern(null, "start-column");
        KeyConnectedPairs = Keyword.intern(null, "connected-pairs");
        VarGroupBy = RT.var("clojure.core", "group-by");
        VarNth = RT.var("clojure.core", "nth");
        VarSortBy = RT.var("clojure.core", "sort-by");
        VarMinus = RT.var("clojure.core", "-");
        VarNumRankABiggest = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "num-rank-a-biggest");
        VarAssoc = RT.var("clojure.core", "assoc");
        VarSeq = RT.var("clojure.core", "seq");
        VarMap = RT.var("clojure.core", "map");
        VarCount = RT.var("clojure.core", "count");
        VarSeqP = RT.var("clojure.core", "seq?");
        VarMultiply = RT.var("clojure.core", "*");
    }

    /// <summary>
    /// group-with-combi-regroup: a group whose combi is a full house or connected pairs/triples gets
    /// :regroup, its cards split by number (wild cards by the number they replace), biggest parts
    /// first.
    /// </summary>
    public override object invoke(object groupArg) {
        object combi = ((IFn)(object)KeyCombi).invoke(groupArg);
        object combiType = ((IFn)(object)KeyCombiType).invoke(combi);
        // Any other combi type, or a missing :combi, returns the group object unchanged, with no
        // :regroup added.
        if (!(Util.equiv(combiType, KeyFullHouse) || Util.equiv(combiType, KeyConnectedPairs) || Util.equiv(combiType, KeyConnectedTriples))) {
            return groupArg;
        }
        // A fresh instance is needed for each call because the replacement map belongs to this
        // group's combi.
        CardNumReplacer byNum = new CardNumReplacer();
        byNum.replace = ((IFn)(object)KeyReplace).invoke(combi);
        // group-by returns a map from number to a vector of that number's cards in their original
        // order. Iterating it yields [num cards] entries, which both helper functions read with
        // nth.
        object parts = ((IFn)VarGroupBy.getRawRoot()).invoke(byNum, ((IFn)(object)KeyCards).invoke(groupArg));
        // Example: a full house of 7,7,7,K,K gives parts {7 [three cards], K [two cards]}. Scores
        // of −300 minus the rank of 7 and −200 minus the rank of K put the 7s first.
        object sorted = ((IFn)VarSortBy.getRawRoot()).invoke(new PairScoreCalculator(), parts);
        // :regroup becomes a lazy seq of {:cards […]} maps in sorted order, such as ({:cards [7 7
        // 7]} {:cards [K K]}). The numbers themselves are dropped.
        return ((IFn)VarAssoc.getRawRoot()).invoke(groupArg, KeyRegroup, ((IFn)VarMap.getRawRoot()).invoke(new CardsPairMapper(), sorted));
    }
    public override bool HasArity(int arity) {
        switch (arity) {
            case 1: {
                return true;
            }
            default: {
                return false;
            }
        }
    }

    internal static Keyword KeyRegroup;
    internal static Keyword KeyFullHouse;
    internal static Keyword KeyNum;
    internal static Keyword KeyStartLine;
    internal static Keyword KeySourceSpan;
    internal static Keyword KeyCombi;
    internal static Keyword KeyReplace;
    internal static Keyword KeyEndColumn;
    internal static Keyword KeyColumn;
    internal static Keyword KeyCard;
    internal static Keyword KeyLine;
    internal static Keyword KeyConnectedTriples;
    internal static Keyword KeyCombiType;
    internal static Keyword KeyCards;
    internal static Keyword KeyEndLine;
    internal static Keyword KeyStartColumn;
    internal static Keyword KeyConnectedPairs;
    internal static Var VarGroupBy;
    internal static Var VarNth;
    internal static Var VarSortBy;
    internal static Var VarMinus;
    internal static Var VarNumRankABiggest;
    internal static Var VarAssoc;
    internal static Var VarSeq;
    internal static Var VarMap;
    internal static Var VarCount;
    internal static Var VarSeqP;
    internal static Var VarMultiply;
}

/// <summary>
/// Three-argument function that replaces every group in an area with the result of the var
/// group-with-combi-regroup. Only the third argument is read.
/// </summary>
public class GroupCombiRegroupHandler : AFunction {

    static GroupCombiRegroupHandler() {
        KeyCardGroups = Keyword.intern(null, "card-groups");
        VarGroupWithCombiRegroup = RT.var("nornerio.integrated-client.design.game.card.card-area.group", "group-with-combi-regroup");
        VarAssoc = RT.var("clojure.core", "assoc");
        VarSeq = RT.var("clojure.core", "seq");
        VarMap = RT.var("clojure.core", "map");
        VarSeqP = RT.var("clojure.core", "seq?");
    }

    public override object invoke(object ctx, object @event, object areaArg) {
        object isSeq;
        object areaMap;
        object area;
        object cardGroups;
        // A seq area is turned into a hash map first. In that case the map, not the original seq,
        // is what gets returned in both branches.
        isSeq = ((IFn)VarSeqP.getRawRoot()).invoke(areaArg);
        areaMap =
        ((isSeq is bool ? (bool)isSeq : isSeq != null))
        ? PersistentHashMap.create((ISeq)((IFn)VarSeq.getRawRoot()).invoke((ISeq)areaArg))
        : areaArg;
        area = areaMap;
        cardGroups = RT.get(areaMap, KeyCardGroups);
        // When :card-groups is nil or false, the area is returned without change. Otherwise the
        // var's root is read at call time and mapped lazily over the groups, so each group is
        // transformed when the seq is consumed.
        return ((bool)(cardGroups is bool ? (bool)cardGroups : cardGroups != null)
                ? ((IFn)VarAssoc.getRawRoot()).invoke(
                      area, (object)KeyCardGroups,
                      ((IFn)VarMap.getRawRoot()).invoke(VarGroupWithCombiRegroup.getRawRoot(), cardGroups))
                : area);
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 3: {
                return true;
            }
            default: {
                return false;
            }
        }
    }

    internal static Keyword KeyCardGroups;
    internal static Var VarGroupWithCombiRegroup;
    internal static Var VarAssoc;
    internal static Var VarSeq;
    internal static Var VarMap;
    internal static Var VarSeqP;
}
