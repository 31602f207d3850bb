/*
 * Defines nornerio.gd/can-be-repay-cards. eval binds the var to a CanBeRepayCardsFunction and
 * attaches its metadata. For a given seat, the function first uses CardNumNotEqualPredicate to
 * drop every card whose :num equals the rules' level-card-num. It then uses
 * CardPointAtMostPredicate to keep only cards whose point value is at most the point value of :t.
 * Both predicates get their comparison value through a field before they are passed to filter, and
 * the result is a lazy seq in hand order.
 */
using System;
using clojure.lang;
using Magic;
namespace nornerio {

[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_12 {
    public static void eval() {
        Var v0;
        v0 = RT.var("nornerio.gd", "can-be-repay-cards");
        v0.bindRoot(new CanBeRepayCardsFunction());
        v0.setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new Object[]{((APersistentVector)RT.vector(new Object[]{((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new Object[]{Symbol.intern((string)null, "level-card-num")})))), Symbol.intern((string)null, "players"), Symbol.intern((string)null, "pos")}))}), Keyword.intern((string)null, "doc"), "手上可用于还贡的牌，不能大于10", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 245, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 252, Keyword.intern((string)null, "end-column"), 62)), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 245, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")));
    }

}

}

public class CardPointAtMostPredicate : AFunction, Function<bool,Object> {
    internal static Keyword NumKey;
    internal static Var NumToPointVar;
    /// <summary>
    /// Inclusive upper bound for each card's point value. It must be set before the predicate is
    /// invoked.
    /// </summary>
    internal Object Threshold;
    static CardPointAtMostPredicate() {
        NumKey = Keyword.intern((String) null, "num");
        NumToPointVar = RT.var("nornerio.gd.combination", "num->point");
    }

    public CardPointAtMostPredicate() {
    }

    /// <summary>
    /// Converts the card's :num to a point with num-&gt;point and compares inclusively, so a card
    /// whose point equals Threshold is kept.
    /// </summary>
    public bool invokeTyped(Object card) {
        return Numbers.lte(((IFn)NumToPointVar.getRawRoot()).invoke(((IFn)NumKey).invoke(card)), Threshold);
    }

    override public Object invoke(Object card) {
        return invokeTyped(card)?Constants.True:Constants.False;
    }

    public override bool HasArity(int arity) {
        if(arity != 1)
            return false;
        else
            return true;
    }
}

public class CardNumNotEqualPredicate : AFunction, Function<bool,Object> {
    internal static Keyword NumKey;
    internal static Var NotEqualVar;
    /// <summary>
    /// Compared with the card's raw :num, not its point value. When this is nil, only cards whose
    /// :num is also nil are removed.
    /// </summary>
    internal Object LevelCardNum;
    static CardNumNotEqualPredicate() {
        NumKey = Keyword.intern((String) null, "num");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public CardNumNotEqualPredicate() {
    }

    public bool invokeTyped(Object card) {
        Object notEqual;
        notEqual = ((IFn)NotEqualVar.getRawRoot()).invoke(LevelCardNum, ((IFn)NumKey).invoke(card));
        // Follows Clojure truthiness: only false and nil count as false.
        return notEqual is bool ? (bool)notEqual : notEqual != null;
    }

    override public Object invoke(Object card) {
        return invokeTyped(card)?Constants.True:Constants.False;
    }

    public override bool HasArity(int arity) {
        if(arity != 1)
            return false;
        else
            return true;
    }
}

public class CanBeRepayCardsFunction : AFunction {
    internal static Keyword NumKey;
    internal static Keyword CardsKey;
    internal static Keyword TKey;
    internal static Keyword LevelCardNumKey;
    internal static Var NthVar;
    internal static Var NumToPointVar;
    internal static Var SeqVar;
    internal static Var FilterVar;
    internal static Var SeqPredicateVar;
    internal static Var NotEqualVar;
    static CanBeRepayCardsFunction() {
        NumKey = Keyword.intern((String) null, "num");
        CardsKey = Keyword.intern((String) null, "cards");
        TKey = Keyword.intern((String) null, "t");
        LevelCardNumKey = Keyword.intern((String) null, "level-card-num");
        NthVar = RT.var("clojure.core", "nth");
        NumToPointVar = RT.var("nornerio.gd.combination", "num->point");
        SeqVar = RT.var("clojure.core", "seq");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public CanBeRepayCardsFunction() {
    }

    override public Object invoke(Object rulesArg, Object players, Object pos) {
        Object rulesInput;
        rulesInput = rulesArg;
        Object isSeq;
        isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(rulesInput);
        Object rulesMap;
        // A seq of alternating keys and values is turned into a map, and a map is used as given.
        // The map is read only for level-card-num.
        rulesMap = (isSeq is bool ? (bool)isSeq : isSeq != null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rulesInput)):rulesInput;
        Object levelCardNum;
        levelCardNum = RT.get(rulesMap, LevelCardNumKey);
        Object maxPoint;
        // The bound is the point value of :t and is recomputed on every call.
        maxPoint = ((IFn)NumToPointVar.getRawRoot()).invoke(TKey);
        IFn outerFilter;
        outerFilter = (IFn)FilterVar.getRawRoot();
        CardPointAtMostPredicate pointFilter;
        pointFilter = new CardPointAtMostPredicate();
        pointFilter.Threshold = maxPoint;
        IFn innerFilter;
        innerFilter = (IFn)FilterVar.getRawRoot();
        CardNumNotEqualPredicate notLevelCard;
        notLevelCard = new CardNumNotEqualPredicate();
        notLevelCard.LevelCardNum = levelCardNum;
        // Level cards are removed before the point test, so a level card is excluded even when its
        // point is low. Example: with level-card-num 2, a card with :num 2 is dropped by the inner
        // filter. Every other card stays only if num->point of its :num is no greater than
        // num->point of :t.
        return outerFilter.invoke(pointFilter, innerFilter.invoke(notLevelCard, ((IFn)CardsKey).invoke(((IFn)NthVar.getRawRoot()).invoke(players, pos))));
    }

    public override bool HasArity(int arity) {
        if(arity != 3)
            return false;
        else
            return true;
    }
}
