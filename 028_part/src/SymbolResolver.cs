/// <summary>
/// Resolves a name within one namespace, set through SymbolName, and returns the resulting var or
/// nil.
/// </summary>
public class SymbolResolver : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Var ResolveVar;
    static internal readonly clojure.lang.Var SymbolVar;
    /// <summary>
    /// This is the namespace part of every lookup and must be set before invoke.
    /// </summary>
    internal string SymbolName;
    static SymbolResolver()
    {
        ResolveVar = clojure.lang.RT.@var("clojure.core", "resolve");
        SymbolVar = clojure.lang.RT.@var("clojure.core", "symbol");
    }

    public SymbolResolver()
    { }

    public override object invoke(object ap)
    {
        // ("nornerio.event.state.mem", "mk-store") becomes the symbol
        // nornerio.event.state.mem/mk-store. Resolving it returns that var, or nil if it is
        // absent.
        return ((clojure.lang.IFn)ResolveVar.getRawRoot()).invoke((clojure.lang.Symbol)((clojure.lang.IFn)SymbolVar.getRawRoot()).invoke(SymbolName, ap));
    }

    public override bool HasArity(int ap)
    {
        if (ap != 1)
            return false;
        return true;
    }
}
