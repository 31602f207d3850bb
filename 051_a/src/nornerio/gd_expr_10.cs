/*
 * Defines nornerio.gd/biggest-hand-cards. eval binds the var to a BiggestHandCardsFunction and
 * attaches arglists, doc and source-location metadata. Given rules, a players collection and a
 * seat index, the function takes that player's :cards and filters them with a predicate built from
 * the universal cards. It maps a level-aware SingleCardStrength over the cards that remain, then
 * returns the first part of every element that shares the largest grouping key. Keywords and
 * clojure.core vars are looked up once in the static constructor, but each var's root is read at
 * call time.
 */
using System;
using clojure.lang;

namespace nornerio {

[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_10 {
    /// <summary>
    /// Replaces any earlier root of the var, so running eval again installs a new function object.
    /// </summary>
    public static void eval() {
        Var v0;
        v0 = RT.var("nornerio.gd", "biggest-hand-cards");
        v0.bindRoot(
new BiggestHandCardsFunction());
        v0.setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new Object[]{((APersistentVector)RT.vector(new Object[]{((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new Object[]{Symbol.intern((string)null, "level-card-num")})), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "rules"))), Symbol.intern((string)null, "players"), Symbol.intern((string)null, "pos")}))}), Keyword.intern((string)null, "doc"), "手上最大的牌，不包括万能牌，可以有多张同样大的牌，因此返回的是cards", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 223, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 235, Keyword.intern((string)null, "end-column"), 24)), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 223, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")));
    }

}

}

public class BiggestHandCardsFunction : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword SingleKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PointKey;
    internal static Keyword LevelCardNumKey;
    internal static Var GroupByVar;
    internal static Var NthVar;
    internal static Var SortByVar;
    internal static Var FirstVar;
    internal static Var SecondVar;
    internal static Var NotVar;
    internal static Var LastVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var FilterVar;
    internal static Var SeqPredicateVar;
    internal static Var CardsStrengthVar;
    internal static Var FindUniversalCardsVar;
    /// <summary>
    /// Runs once per type. RT.var creates the named var if it does not exist yet, so load order
    /// matters only when invoke reads a root.
    /// </summary>
    static BiggestHandCardsFunction() {
        StartLineKey = Keyword.intern((String) null, "start-line");
        SourceSpanKey = Keyword.intern((String) null, "source-span");
        SingleKey = Keyword.intern((String) null, "single");
        EndColumnKey = Keyword.intern((String) null, "end-column");
        ColumnKey = Keyword.intern((String) null, "column");
        LineKey = Keyword.intern((String) null, "line");
        CardsKey = Keyword.intern((String) null, "cards");
        EndLineKey = Keyword.intern((String) null, "end-line");
        StartColumnKey = Keyword.intern((String) null, "start-column");
        PointKey = Keyword.intern((String) null, "point");
        LevelCardNumKey = Keyword.intern((String) null, "level-card-num");
        GroupByVar = RT.var("clojure.core", "group-by");
        NthVar = RT.var("clojure.core", "nth");
        SortByVar = RT.var("clojure.core", "sort-by");
        FirstVar = RT.var("clojure.core", "first");
        SecondVar = RT.var("clojure.core", "second");
        NotVar = RT.var("clojure.core", "not");
        LastVar = RT.var("clojure.core", "last");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        CardsStrengthVar = RT.var("nornerio.gd.combination", "cards-strength");
        FindUniversalCardsVar = RT.var("nornerio.gd.combination", "find-universal-cards");
    }

    public BiggestHandCardsFunction() {
    }

    override public Object invoke(Object rulesArg, Object players, Object pos) {
        Object rulesInput;
        rulesInput = rulesArg;
        Object isSeq;
        // Rules may arrive as a map or as a seq of alternating keys and values. A seq such as
        // (:level-card-num 2) becomes {:level-card-num 2}, anything else is used as given, and a
        // missing key yields nil.
        isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(rulesInput);
        Object rulesMap;
        rulesMap = (isSeq is bool ? (bool)isSeq : isSeq != null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rulesInput)):rulesInput;
        Object rules;
        rules = rulesMap;
        Object levelCardNum;
        levelCardNum = RT.get(rulesMap, LevelCardNumKey);
        Object handCards;
        // nth with no default throws if pos is outside a vector of players. The player's :cards is
        // the hand used by every later step.
        handCards = ((IFn)CardsKey).invoke(((IFn)NthVar.getRawRoot()).invoke(players, pos));
        Object universalCards;
        // Computed from the full rules value and the unfiltered hand. The result becomes the
        // predicate field of the filter built below.
        universalCards = ((IFn)FindUniversalCardsVar.getRawRoot()).invoke(rules, handCards);
        IFn mapFn;
        mapFn = (IFn)MapVar.getRawRoot();
        Object firstFn;
        firstFn = FirstVar.getRawRoot();
        IFn lastFn;
        lastFn = (IFn)LastVar.getRawRoot();
        IFn innerLastFn;
        innerLastFn = (IFn)LastVar.getRawRoot();
        IFn sortByFn;
        sortByFn = (IFn)SortByVar.getRawRoot();
        Object sortKeyFn;
        sortKeyFn = FirstVar.getRawRoot();
        IFn groupByFn;
        groupByFn = (IFn)GroupByVar.getRawRoot();
        Object groupKeyFn;
        groupKeyFn = SecondVar.getRawRoot();
        IFn strengthMapFn;
        strengthMapFn = (IFn)MapVar.getRawRoot();
        SingleCardStrength strength;
        // Carries level-card-num so that the strength mapping can depend on the current level
        // card. withMeta below returns a copy with source-location metadata, and only that copy is
        // used.
        strength = new SingleCardStrength();
        strength.comboContext = levelCardNum;
        IObj strengthWithMeta;
        strengthWithMeta = ((IObj)((IObj)strength)).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 230, ColumnKey, 16, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 230, StartColumnKey, 16, EndLineKey, 230, EndColumnKey, 92)));
        IFn filterFn;
        filterFn = (IFn)FilterVar.getRawRoot();
        NegatedFieldPredicate notUniversal;
        // Only hand cards that this predicate answers truthy for reach the strength mapping. Which
        // cards those are depends on how NegatedFieldPredicate uses universalCards.
        notUniversal = new NegatedFieldPredicate();
        notUniversal.predicate = universalCards;
        // Read inside out: filter, map strength, group-by second, sort the groups by key, take the
        // last (largest-key) group, take its vector of elements, and return the first of each.
        // Example: elements [a 5] [b 9] [c 9] give groups {5 [[a 5]], 9 [[b 9] [c 9]]}, the last
        // sorted group is keyed 9, and the result is (a b). If no card passes the filter, last
        // yields nil and the result is an empty lazy seq.
        return mapFn.invoke(firstFn, lastFn.invoke(innerLastFn.invoke(sortByFn.invoke(sortKeyFn, groupByFn.invoke(groupKeyFn, strengthMapFn.invoke(strengthWithMeta, filterFn.invoke(notUniversal, handCards)))))));
    }

    /// <summary>
    /// Only the three-argument call (rules, players, pos) is supported.
    /// </summary>
    public override bool HasArity(int arity) {
        if(arity != 3)
            return false;
        else
            return true;
    }
}
