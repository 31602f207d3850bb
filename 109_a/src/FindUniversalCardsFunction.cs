/*
 * Collects the universal cards from a hand. It reads :level-card-num from the rules, gives it to a
 * fresh UniversalCardPredicate, filters the cards with that predicate and returns the matches as a
 * set. The rules may come as a map or as a seq of key/value items; a seq is first turned into a
 * hash map.
 */
using clojure.lang;

public class FindUniversalCardsFunction : AFunction {
    internal static Keyword SuitKey;
    internal static Keyword NumKey;
    internal static Keyword UniversalFlagKey;
    internal static Keyword LevelCardNumKey;
    internal static Var EqualsVar;
    internal static Var SetVar;
    internal static Var FilterVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    static FindUniversalCardsFunction() {
        SuitKey = Keyword.intern((string)null, "suit");
        NumKey = Keyword.intern((string)null, "num");
        UniversalFlagKey = Keyword.intern((string)null, "h");
        LevelCardNumKey = Keyword.intern((string)null, "level-card-num");
        EqualsVar = RT.var("clojure.core", "=");
        SetVar = RT.var("clojure.core", "set");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public FindUniversalCardsFunction() {
    }
    public override object invoke(object rules, object cards) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(rules);
        object rulesMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(rules)) : rules;
        object levelCardNum = RT.get(rulesMap, LevelCardNumKey);
        IFn set = (IFn)SetVar.getRawRoot();
        IFn filter = (IFn)FilterVar.getRawRoot();
        UniversalCardPredicate predicate = new UniversalCardPredicate();
        predicate.Value = levelCardNum;
        // The set realizes the lazy filter and merges equal card maps, so two identical cards
        // count once. No matches give an empty set.
        return set.invoke(filter.invoke(predicate, cards));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
