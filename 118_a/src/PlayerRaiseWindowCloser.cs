/// <summary>
/// Closes one player's raise window and recomputes the raise multipliers on the result. pos is
/// removed from :can-raise? with disj. pos then counts as boss camp when it equals :boss and as
/// challenger camp otherwise. Only when :raise-config has :type :coop does camp-doomed? check pos's
/// own camp in the closed state; if that camp is doomed, a DoomedCampPositionsRemover also strips
/// every position of the other camp. compute-raise-muls runs last on whichever state was chosen.
/// </summary>
public class PlayerRaiseWindowCloser : clojure.lang.AFunction
{
    internal static readonly clojure.lang.Keyword BossKey = clojure.lang.Keyword.intern(null, "boss");

    internal static readonly clojure.lang.Keyword RaiseConfigKey = clojure.lang.Keyword.intern(null, "raise-config");

    internal static readonly clojure.lang.Keyword CanRaiseKey = clojure.lang.Keyword.intern(null, "can-raise?");

    internal static readonly clojure.lang.Keyword TypeKey = clojure.lang.Keyword.intern(null, "type");

    internal static readonly clojure.lang.Keyword ChallengerKey = clojure.lang.Keyword.intern(null, "challenger");

    internal static readonly clojure.lang.Keyword CoopKey = clojure.lang.Keyword.intern(null, "coop");

    internal static readonly clojure.lang.Keyword PlayersNumKey = clojure.lang.Keyword.intern(null, "players-num");

    internal static readonly clojure.lang.Var DisjVar = clojure.lang.RT.var("clojure.core", "disj");

    internal static readonly clojure.lang.Var ComputeRaiseMulsVar = clojure.lang.RT.var("nornerio.eqw.core", "compute-raise-muls");

    internal static readonly clojure.lang.Var ApplyVar = clojure.lang.RT.var("clojure.core", "apply");

    internal static readonly clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");

    internal static readonly clojure.lang.Var CampDoomedVar = clojure.lang.RT.var("nornerio.eqw.core", "camp-doomed?");

    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");

    internal static readonly clojure.lang.Var EqualsVar = clojure.lang.RT.var("clojure.core", "=");

    internal static readonly clojure.lang.Var SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");

    internal static readonly clojure.lang.Var CampPositionsVar = clojure.lang.RT.var("nornerio.eqw.core", "camp-positions");

    public PlayerRaiseWindowCloser()
    {
    }

    public override object invoke(object rawState, object pos)
    {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(rawState);
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rawState)) : rawState;
        object boss = clojure.lang.RT.get(state, BossKey);
        object playersNum = clojure.lang.RT.get(state, PlayersNumKey);
        object raiseConfig = clojure.lang.RT.get(state, RaiseConfigKey);
        // The removal happens first so that camp-doomed? already sees pos closed; with :can-raise?
        // #{0 1 2} and pos 1, the set becomes #{0 2}.
        object closed = ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(state, CanRaiseKey, DisjVar.getRawRoot(), pos);
        object isBoss = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(pos, boss);
        // Both camps come from the same pos-equals-boss test: with boss 0, pos 0 gives own :boss
        // and other :challenger, while pos 2 gives own :challenger and other :boss.
        clojure.lang.Keyword ownCamp = (isBoss is bool ? (bool)isBoss : isBoss != null) ? BossKey : ChallengerKey;
        object isBossAgain = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(pos, boss);
        clojure.lang.Keyword otherCamp = (isBossAgain is bool ? (bool)isBossAgain : isBossAgain != null) ? ChallengerKey : BossKey;
        // When :raise-config is missing, (:type raise-config) is nil, so the coop test is false
        // and no camp check runs.
        object isCoop = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(CoopKey, ((clojure.lang.IFn)TypeKey).invoke(raiseConfig));
        // This works like and: outside coop the falsy coop result is kept, and neither
        // camp-positions nor camp-doomed? is called.
        object ownCampDoomed = (isCoop is bool ? (bool)isCoop : isCoop != null) ? ((clojure.lang.IFn)CampDoomedVar.getRawRoot()).invoke(closed, ((clojure.lang.IFn)CampPositionsVar.getRawRoot()).invoke(boss, playersNum, ownCamp)) : isCoop;
        object result;
        if (!(ownCampDoomed is bool ? (bool)ownCampDoomed : ownCampDoomed != null))
        {
            result = closed;
        }
        else
        {
            // The remover gets the other camp, not pos's own camp, so the opposing side's windows
            // are the ones closed.
            DoomedCampPositionsRemover remover = new DoomedCampPositionsRemover();
            remover.boss = boss;
            remover.PlayersNum = playersNum;
            remover.Side = otherCamp;
            result = ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(closed, CanRaiseKey, remover);
        }
        // Multipliers are recomputed on the final state, after any camp-wide removal.
        return ((clojure.lang.IFn)ComputeRaiseMulsVar.getRawRoot()).invoke(result);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        else
            return true;
    }
}
