/// <summary>
/// Chooses which raise-window change follows a play at pos, hands the work to the matching
/// nornerio.eqw.core Var, and returns the new state. The order comes from (:order raise-config).
/// The checks run in a fixed sequence. If the boss's window is open and the boss plays, challengers
/// open after the boss. Otherwise, in :sequential order, an open pos passes to the next sequential
/// player; failing that, an open pos is just closed. A pos not in :can-raise? leaves the state
/// unchanged.
/// </summary>
public class RaiseWindowOnPlayCloser : clojure.lang.AFunction
{
    internal static readonly clojure.lang.Keyword ElseKey = clojure.lang.Keyword.intern(null, "else");

    internal static readonly clojure.lang.Keyword BossKey = clojure.lang.Keyword.intern(null, "boss");

    internal static readonly clojure.lang.Keyword SequentialKey = clojure.lang.Keyword.intern(null, "sequential");

    internal static readonly clojure.lang.Keyword RaiseConfigKey = clojure.lang.Keyword.intern(null, "raise-config");

    internal static readonly clojure.lang.Keyword CanRaiseKey = clojure.lang.Keyword.intern(null, "can-raise?");

    internal static readonly clojure.lang.Keyword OrderKey = clojure.lang.Keyword.intern(null, "order");

    internal static readonly clojure.lang.Var ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");

    internal static readonly clojure.lang.Var OpenNextSequentialPlayerVar = clojure.lang.RT.var("nornerio.eqw.core", "open-next-sequential-player");

    internal static readonly clojure.lang.Var OpenChallengersAfterBossVar = clojure.lang.RT.var("nornerio.eqw.core", "open-challengers-after-boss");

    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");

    internal static readonly clojure.lang.Var ClosePlayerRaiseWindowVar = clojure.lang.RT.var("nornerio.eqw.core", "close-player-raise-window");

    internal static readonly clojure.lang.Var EqualsVar = clojure.lang.RT.var("clojure.core", "=");

    internal static readonly clojure.lang.Var SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");

    public RaiseWindowOnPlayCloser()
    {
    }

    public override object invoke(object rawState, object pos)
    {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(rawState);
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rawState)) : rawState;
        object canRaise = clojure.lang.RT.get(state, CanRaiseKey);
        object boss = clojure.lang.RT.get(state, BossKey);
        object raiseConfig = clojure.lang.RT.get(state, RaiseConfigKey);
        object order = ((clojure.lang.IFn)OrderKey).invoke(raiseConfig);
        // When :can-raise? is absent, contains? is false for every position, so all three checks
        // fail and the state comes back unchanged.
        object bossHas = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(canRaise, boss);
        // Both conditions are needed: the boss's own window must be open and the play must be the
        // boss's. A challenger's play while the boss is still open moves on to the checks below.
        object bossPlays = (bossHas is bool ? (bool)bossHas : bossHas != null) ? ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(pos, boss) : bossHas;
        if (bossPlays is bool ? (bool)bossPlays : bossPlays != null)
        {
            return ((clojure.lang.IFn)OpenChallengersAfterBossVar.getRawRoot()).invoke(state, order);
        }
        object isSequential = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(SequentialKey, order);
        // Because the boss test comes first, a boss playing in :sequential order goes through
        // open-challengers-after-boss and never takes the next-sequential path.
        object sequentialOpen = (isSequential is bool ? (bool)isSequential : isSequential != null) ? ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(canRaise, pos) : isSequential;
        if (sequentialOpen is bool ? (bool)sequentialOpen : sequentialOpen != null)
        {
            return ((clojure.lang.IFn)OpenNextSequentialPlayerVar.getRawRoot()).invoke(state, pos);
        }
        object playerHas = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(canRaise, pos);
        // This fallback covers any order other than :sequential, such as :dealer-first, where
        // closing pos opens no other window.
        return (playerHas is bool ? (bool)playerHas : playerHas != null) ? ((clojure.lang.IFn)ClosePlayerRaiseWindowVar.getRawRoot()).invoke(state, pos) : state;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        else
            return true;
    }
}
