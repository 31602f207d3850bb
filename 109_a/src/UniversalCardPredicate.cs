/*
 * Tests whether one card is universal: its :suit must be :h and its :num must equal Value, which
 * the caller sets before use. If the suit differs, the false result of that check is returned and
 * the numbers are never compared.
 */
using clojure.lang;

public class UniversalCardPredicate : AFunction {
    internal static Keyword SuitKey;
    internal static Keyword NumKey;
    internal static Keyword UniversalFlagKey;
    internal static Var EqualsVar;
    internal object Value;
    static UniversalCardPredicate() {
        SuitKey = Keyword.intern((string)null, "suit");
        NumKey = Keyword.intern((string)null, "num");
        UniversalFlagKey = Keyword.intern((string)null, "h");
        EqualsVar = RT.var("clojure.core", "=");
    }
    public UniversalCardPredicate() {
    }
    public override object invoke(object card) {
        object suitMatches = ((IFn)EqualsVar.getRawRoot()).invoke(SuitKey.invoke(card), UniversalFlagKey);
        // A card given as a seq rather than a map yields nil for :suit and never matches.
        return RT.booleanCast(suitMatches) ? ((IFn)EqualsVar.getRawRoot()).invoke(NumKey.invoke(card), Value) : suitMatches;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
