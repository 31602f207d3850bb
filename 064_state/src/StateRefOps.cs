/// <summary>
/// Dereferences the *loaded-libs* var to get the ref it holds, then commutes that ref with conj and
/// the norsavel.big-two.state symbol. It returns the ref's new value. If the symbol is already
/// present, conj on a set leaves it unchanged. The deref, commute and conj vars are resolved once
/// in the static constructor, and only arity 0 is reported.
/// </summary>
public class StateRefOps : clojure.lang.AFunction
{

    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;


    static StateRefOps()
    {
        StateRefOps.DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        StateRefOps.CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        StateRefOps.ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }

    public StateRefOps()
      : base()
    {
    }

    /// <summary>
    /// Adds norsavel.big-two.state to *loaded-libs*; commute needs the transaction the ns form
    /// runs it in.
    /// </summary>
    public override object invoke()
    {
        return ((clojure.lang.IFn) StateRefOps.CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn) StateRefOps.DerefVar.getRawRoot()).invoke((object) clojure.lang.RT.var("clojure.core", "*loaded-libs*")), StateRefOps.ConjVar.getRawRoot(), (object) clojure.lang.Symbol.intern((string) null, "norsavel.big-two.state"));
    }

    public override bool HasArity(int i)
    {
        if (i != 0)
            return false;
        return true;
    }

}
