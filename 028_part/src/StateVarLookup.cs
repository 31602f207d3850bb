/// <summary>
/// Records the symbol nornerio.event.state in the *loaded-libs* set so that require sees the
/// library as loaded.
/// </summary>
public class StateVarLookup : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Var DerefVar;
    static internal readonly clojure.lang.Var CommuteVar;
    static internal readonly clojure.lang.Var ConjVar;
    static StateVarLookup()
    {
        DerefVar = clojure.lang.RT.@var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.@var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    }

    public StateVarLookup()
    { }

    /// <summary>
    /// Adds nornerio.event.state to *loaded-libs*; commute needs the transaction the caller runs it in.
    /// </summary>
    public override object invoke()
    {
        // Deref of the *loaded-libs* var gives its ref, and commute conjs the symbol onto the set
        // held by that ref. Because the value is a set, running this again leaves it unchanged.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.@var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.event.state"));
    }

    public override bool HasArity(int ap)
    {
        if (ap != 0)
            return false;
        return true;
    }
}
