/// <summary>
/// Closes the boss's raise window, then opens challenger windows according to the order keyword,
/// and returns the updated state map. It first turns a seq argument into a map and reads :boss and
/// :players-num. Closing goes through the close-player-raise-window Var, so the multipliers
/// recomputed there come from the state before any challenger is added. :sequential opens only the
/// first position of challenger-order, :dealer-first opens every position, and any other order only
/// closes the boss's window.
/// </summary>
public class ChallengersAfterBossOpener : clojure.lang.AFunction
{
    /// <summary>
    /// Matched against the order argument; a match adds every challenger-order position in one
    /// step.
    /// </summary>
    internal static readonly clojure.lang.Keyword DealerFirstKey = clojure.lang.Keyword.intern(null, "dealer-first");

    internal static readonly clojure.lang.Keyword ElseKey = clojure.lang.Keyword.intern(null, "else");

    internal static readonly clojure.lang.Keyword BossKey = clojure.lang.Keyword.intern(null, "boss");

    internal static readonly clojure.lang.Keyword SequentialKey = clojure.lang.Keyword.intern(null, "sequential");

    internal static readonly clojure.lang.Keyword CanRaiseKey = clojure.lang.Keyword.intern(null, "can-raise?");

    internal static readonly clojure.lang.Keyword PlayersNumKey = clojure.lang.Keyword.intern(null, "players-num");

    internal static readonly clojure.lang.Var IntoVar = clojure.lang.RT.var("clojure.core", "into");

    internal static readonly clojure.lang.Var FirstVar = clojure.lang.RT.var("clojure.core", "first");

    internal static readonly clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");

    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");

    internal static readonly clojure.lang.Var ChallengerOrderVar = clojure.lang.RT.var("nornerio.eqw.core", "challenger-order");

    internal static readonly clojure.lang.Var ClosePlayerRaiseWindowVar = clojure.lang.RT.var("nornerio.eqw.core", "close-player-raise-window");

    internal static readonly clojure.lang.Var EqualsVar = clojure.lang.RT.var("clojure.core", "=");

    internal static readonly clojure.lang.Var SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");

    internal static readonly clojure.lang.Var ConjVar = clojure.lang.RT.var("clojure.core", "conj");

    public ChallengersAfterBossOpener()
    {
    }

    public override object invoke(object rawState, object order)
    {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(rawState);
        // A seq argument, such as keyword-value pairs passed as rest arguments, becomes a hash map
        // built from consecutive items, so (:boss 0 :players-num 4) becomes {:boss 0, :players-num
        // 4}; a map passes through unchanged.
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rawState)) : rawState;
        object boss = clojure.lang.RT.get(state, BossKey);
        object playersNum = clojure.lang.RT.get(state, PlayersNumKey);
        // Closing comes first, and both branches below build on this closed map rather than on the
        // incoming state.
        object closed = ((clojure.lang.IFn)ClosePlayerRaiseWindowVar.getRawRoot()).invoke(state, boss);
        // Clojure equality is used, so only the exact keyword :sequential matches; a nil order
        // falls through to the :dealer-first test and then to the plain closed state.
        object isSequential = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(SequentialKey, order);
        if (isSequential is bool ? (bool)isSequential : isSequential != null)
        {
            // update applies conj to the current :can-raise? value and adds one position: if
            // challenger-order yields (1 2 3), only 1 is added, and 2 and 3 stay closed for now.
            return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(
                closed,
                CanRaiseKey,
                ConjVar.getRawRoot(),
                ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)ChallengerOrderVar.getRawRoot()).invoke(boss, playersNum)));
        }
        object isDealerFirst = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(DealerFirstKey, order);
        // into adds the whole challenger-order sequence to :can-raise?, so with (1 2 3) all three
        // windows open together.
        return (isDealerFirst is bool ? (bool)isDealerFirst : isDealerFirst != null)
            ? ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(
                closed,
                CanRaiseKey,
                IntoVar.getRawRoot(),
                ((clojure.lang.IFn)ChallengerOrderVar.getRawRoot()).invoke(boss, playersNum))
            : closed;
    }

    /// <summary>
    /// Accepts only arity 2, which matches the two-argument invoke.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        else
            return true;
    }
}
