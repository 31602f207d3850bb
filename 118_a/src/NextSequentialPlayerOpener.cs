/// <summary>
/// Closes the raise window at pos and, when next-sequential-player names a following position,
/// opens that position by adding it to :can-raise?, then returns the new state. The next position
/// is computed only from :boss, :players-num and pos, not from the current :can-raise? set. Closing
/// goes through the close-player-raise-window Var, so its multiplier recomputation and coop
/// handling finish before the next window is added.
/// </summary>
public class NextSequentialPlayerOpener : clojure.lang.AFunction
{
    internal static readonly clojure.lang.Keyword BossKey = clojure.lang.Keyword.intern(null, "boss");

    internal static readonly clojure.lang.Keyword CanRaiseKey = clojure.lang.Keyword.intern(null, "can-raise?");

    internal static readonly clojure.lang.Keyword PlayersNumKey = clojure.lang.Keyword.intern(null, "players-num");

    internal static readonly clojure.lang.Var NextSequentialPlayerVar = clojure.lang.RT.var("nornerio.eqw.core", "next-sequential-player");

    internal static readonly clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");

    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");

    internal static readonly clojure.lang.Var ClosePlayerRaiseWindowVar = clojure.lang.RT.var("nornerio.eqw.core", "close-player-raise-window");

    internal static readonly clojure.lang.Var SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");

    internal static readonly clojure.lang.Var ConjVar = clojure.lang.RT.var("clojure.core", "conj");

    public NextSequentialPlayerOpener()
    {
    }

    public override object invoke(object rawState, object pos)
    {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(rawState);
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rawState)) : rawState;
        object boss = clojure.lang.RT.get(state, BossKey);
        object playersNum = clojure.lang.RT.get(state, PlayersNumKey);
        // The closed map is the base for both outcomes below, so pos stays closed whether or not a
        // next position exists.
        object closed = ((clojure.lang.IFn)ClosePlayerRaiseWindowVar.getRawRoot()).invoke(state, pos);
        object next = ((clojure.lang.IFn)NextSequentialPlayerVar.getRawRoot()).invoke(boss, playersNum, pos);
        // A nil or false next returns the closed state unchanged. Otherwise conj adds exactly that
        // one position: pos 1 with next 2 leaves 2 open and 1 closed.
        return !(next is bool ? (bool)next : next != null) ? closed : ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(closed, CanRaiseKey, ConjVar.getRawRoot(), next);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        else
            return true;
    }
}
