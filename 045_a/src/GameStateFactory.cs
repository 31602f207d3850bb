/*
 * Builds an initial game state map by merging the rules built by ->rules from the optional
 * argument over a default :phase of :start, then merging the result of init-phase on that state on
 * top. The zero-argument form calls the one-argument form with nil.
 */
using clojure.lang;

public class GameStateFactory : AFunction
{
    static GameStateFactory()
    {
        StartKeyword = Keyword.intern(null, "start");
        PhaseKeyword = Keyword.intern(null, "phase");
        RulesVar = RT.var("nornerio.eqw.rules", "->rules");
        MergeVar = RT.var("clojure.core", "merge");
        InitPhaseVar = RT.var("nornerio.eqw", "init-phase");
    }

    public GameStateFactory()
    {
    }

    static internal global::clojure.lang.Keyword StartKeyword;

    static internal global::clojure.lang.Keyword PhaseKeyword;

    static internal global::clojure.lang.Var RulesVar;

    static internal global::clojure.lang.Var MergeVar;

    static internal global::clojure.lang.Var InitPhaseVar;

    public override object invoke()
    {
        return this.invoke(null);
    }

    /// <summary>
    /// Later maps win in merge, so a :phase from -&gt;rules replaces :start and keys returned by
    /// init-phase replace both. getRawRoot reads each var's root on every call and ignores
    /// thread-local bindings.
    /// </summary>
    public override object invoke(object m)
    {
        object state = ((IFn)(MergeVar.getRawRoot())).invoke(RT.mapUniqueKeys(PhaseKeyword, StartKeyword), ((IFn)(RulesVar.getRawRoot())).invoke(m));
        return ((IFn)(MergeVar.getRawRoot())).invoke(state, ((IFn)(InitPhaseVar.getRawRoot())).invoke(state));
    }

    public override bool HasArity(int c)
    {
        if (c == 0)
        {
            return true;
        }

        if (c == 1)
        {
            return true;
        }

        return false;
    }

}
