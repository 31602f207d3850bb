/*
 * Validates and applies one Big Two move, returning the updated state. The argument is either a
 * map or a seq of alternating keys and values holding :state, :pos and :cards. A game that already
 * has a winner is rejected first. Otherwise the cards become a combination and are checked by a
 * validity test and then a rule test, and only when both pass does the update function produce the
 * result. Failures are thrown as ex-info exceptions.
 */
using clojure.lang;


public class AdvanceMoveFunction : clojure.lang.AFunction {

    internal static Keyword PosKey;

    internal static Keyword StateKey;

    internal static Keyword ReasonKey;

    internal static Keyword CardsKey;

    internal static Keyword GameEndedKey;

    internal static Var SeqPredicateVar;

    internal static Var ExInfoVar;

    internal static Var BtCombinationVar;

    internal static Var WinnerVar;

    internal static Var BreakRulesVar;

    internal static Var UpdateVar;

    internal static Var SeqVar;

    internal static Var ValidErrorVar;

    /// <summary>
    /// Keywords and vars are resolved once here. Each call then reads a var's root binding through
    /// getRawRoot, so thread-local rebindings of these vars are not seen.
    /// </summary>
    static AdvanceMoveFunction() {
        PosKey = Keyword.intern(null, "pos");
        StateKey = Keyword.intern(null, "state");
        ReasonKey = Keyword.intern(null, "reason");
        CardsKey = Keyword.intern(null, "cards");
        GameEndedKey = Keyword.intern(null, "game-ended");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        BtCombinationVar = RT.var("norsavel.big-two.combination", "bt-combination");
        WinnerVar = RT.var("norsavel.big-two.state", "-winner");
        BreakRulesVar = RT.var("norsavel.big-two.state", "-break-rules?");
        UpdateVar = RT.var("norsavel.big-two.state", "-update");
        SeqVar = RT.var("clojure.core", "seq");
        ValidErrorVar = RT.var("norsavel.big-two.state", "-valid-error");
    }

    public AdvanceMoveFunction() {
    }

    public override object invoke(object move) {
        object input = move;
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(input);
        // A seq argument, as in keyword-argument style calls, is rebuilt as a hash map so the
        // lookups below work for both shapes. For example, (:state s :pos 0 :cards c) becomes
        // {:state s, :pos 0, :cards c}.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((
                        clojure.lang.ISeq)input)) : input;
        object state = RT.get(options, StateKey);
        object pos = RT.get(options, PosKey);
        object cards = RT.get(options, CardsKey);
        object winner = ((clojure.lang.IFn)WinnerVar.getRawRoot()).invoke(state);
        object result;
        // Clojure truthiness applies: a value counts as true unless it is null or boolean false,
        // so any non-nil winner ends the game before the cards are parsed.
        if (!(winner is bool ? (bool)winner : winner != null)) {
            object combination = ((clojure.lang.IFn)BtCombinationVar.getRawRoot()).invoke(cards);
            object validError = ((clojure.lang.IFn)ValidErrorVar.getRawRoot()).invoke(state, pos, combination);
            object validErrorTest = validError;
            // A validity error takes precedence, and the rule-break check runs only when the
            // validity check returns a falsey value.
            object error = (validError is bool ? (bool)validErrorTest : validErrorTest != null) ? validError : ((clojure.lang.IFn)BreakRulesVar.getRawRoot()).invoke(state, combination);
            object errorTest = error;
            if (!(error is bool ? (bool)errorTest : errorTest != null)) {
                result = ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(state, combination);
            } else {
                object reason = error;
                // The error value itself becomes the ex-info data attached to the exception.
                throw (System.Exception)((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke("Invalid move: ", reason);
            }
        } else {
            // The exception data is the map {:reason :game-ended}.
            throw (System.Exception)((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke("Game ended", RT.mapUniqueKeys(new object[] { ReasonKey, GameEndedKey }));
        }
        return result;
    }

    /// <summary>
    /// Only single-argument calls are supported.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }

        return true;
    }
}
