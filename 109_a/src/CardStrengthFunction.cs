/*
 * Computes a sort key for one [card point] pair as point times 10 plus the suit's number from
 * suit->int, so the suit only separates cards with equal points. A card given as a seq of
 * key/value items is first turned into a hash map. Every Var is read through getRawRoot on each
 * call, so suit->int must be bound before the first invoke.
 */
using clojure.lang;

public class CardStrengthFunction : AFunction {
    internal static Keyword SuitKey;
    internal static Var MultiplyVar;
    internal static Var NthVar;
    internal static Var SeqPredicateVar;
    internal static Var PlusVar;
    internal static Var SeqVar;
    internal static Var SuitToIntVar;
    static CardStrengthFunction() {
        SuitKey = Keyword.intern((string)null, "suit");
        MultiplyVar = RT.var("clojure.core", "*");
        NthVar = RT.var("clojure.core", "nth");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        PlusVar = RT.var("clojure.core", "+");
        SeqVar = RT.var("clojure.core", "seq");
        SuitToIntVar = RT.var("nornerio.gd.combination", "suit->int");
    }
    public CardStrengthFunction() {
    }
    public override object invoke(object entry) {
        object card = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(card);
        object cardMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(card)) : card;
        object suit = RT.get(cardMap, SuitKey);
        object point = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        // Example: point 7 with suit :s, which suit->int maps to 4, gives 74. A suit missing from
        // suit->int looks up nil, and the addition then throws.
        return ((IFn)PlusVar.getRawRoot()).invoke(((IFn)MultiplyVar.getRawRoot()).invoke(point, 10L), ((IFn)SuitToIntVar.getRawRoot()).invoke(suit));
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
