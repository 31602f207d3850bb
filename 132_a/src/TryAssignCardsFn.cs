/*
 * Runs assign-cards through try-catch with the deck and any extra arguments. It returns the
 * arranged deck when the reported error is nil and the input deck otherwise.
 */
using clojure.lang;

public class TryAssignCardsFn : RestFn
{
    internal static Var NthVar;
    
    internal static Var AssignCardsVar;
    
    internal static Var ApplyVar;
    
    internal static Var TryCatchVar;
    
    static TryAssignCardsFn() {
        NthVar = RT.var("clojure.core", "nth");
        AssignCardsVar = RT.var("norsavel.poker-utils.gen", "assign-cards");
        ApplyVar = RT.var("clojure.core", "apply");
        TryCatchVar = RT.var("norsavel.poker-utils.gen", "try-catch");
    }
    
    public TryAssignCardsFn() {
    }
    
    public object invokeTyped(object deck, ISeq args) {
        // apply spreads args after deck, so deck plus five values reaches try-catch as
        // assign-cards followed by six arguments. The result is read as a [value error] pair.
        object outcome = ((IFn)ApplyVar.getRawRoot()).invoke(TryCatchVar.getRawRoot(), AssignCardsVar.getRawRoot(), deck, args);
        object decks = ((IFn)NthVar.getRawRoot()).invoke(outcome, 0L, null);
        object error = ((IFn)NthVar.getRawRoot()).invoke(outcome, 1L, null);
        // Only a nil error counts as success; any other value, even false, falls back to the input
        // deck.
        if (Util.identical(error, null)) {
            return decks;
        } else {
            return deck;
        }
    }
    
    public override object doInvoke(object deck, object args) {
        return invokeTyped(deck, ((ISeq)(args)));
    }
    
    public override bool HasArity(int arity) {
        if (arity < 1) {
            return false;
        }
        return true;
    }
    
    public override int getRequiredArity() {
        return 1;
    }
}
