/*
 * Answers whether none of the given positions may raise. It reads the :can-raise? predicate and
 * the :raise-choices map from a state that arrives either as a map or as a flat key-value seq, and
 * hands the amount check to HasPositiveAmount.
 */
using Magic;
using clojure.lang;

public class CanRaisePredicate : AFunction, Function<bool, object, object> {

    internal static Keyword CanRaiseKey;
    internal static Keyword RaiseChoicesKey;
    internal static Var NotAnyVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    static CanRaisePredicate() {
        CanRaiseKey = Keyword.intern((string) null, "can-raise?");
        RaiseChoicesKey = Keyword.intern((string) null, "raise-choices");
        NotAnyVar = RT.var("clojure.core", "not-any?");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }
    public CanRaisePredicate() {}

    public bool invokeTyped(object stateArg, object positions) {
        object state = stateArg;
        // A seq argument holds keyword-style arguments, so it is rebuilt into a hash map before
        // the keyword lookups.
        if (RT.booleanCast(((IFn) SeqPredicateVar.getRawRoot()).invoke(state))) {
            state = PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((object) (ISeq) state));
        }
        object canRaise = RT.get(state, (object) CanRaiseKey);
        object raiseChoices = RT.get(state, (object) RaiseChoicesKey);
        // canRaise is called as a predicate on each position, and one hit makes the answer false
        // at once without looking at the amounts.
        bool noneCanRaise = RT.booleanCast(((IFn) NotAnyVar.getRawRoot()).invoke(canRaise, positions));
        if (!noneCanRaise) {
            return noneCanRaise;
        }
        HasPositiveAmount hasAmount = new HasPositiveAmount();
        hasAmount.RaiseChoices = raiseChoices;
        // This is reached only when canRaise matched nothing; the answer is true only if no
        // position has a positive raise-choices amount either.
        return RT.booleanCast(((IFn) NotAnyVar.getRawRoot()).invoke((object) hasAmount, positions));
    }

    public override object invoke(object stateArg, object positions) {
        return invokeTyped(stateArg, positions) ? (object) true : (object) false;
    }

    public override bool HasArity(int c) {
        switch (c) {
            case 2: return true;
        }
        return false;
    }

}
