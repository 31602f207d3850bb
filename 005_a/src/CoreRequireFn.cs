/// <summary>
/// Zero-argument fn that refers clojure.core into the current namespace and then requires
/// clojure.set, nornerio.gd.core aliased as core and nornerio.gd.combination aliased as cb.
/// gd_expr_3 calls it right after in-ns, so the referred names and aliases are added to
/// nornerio.gd.robot.
/// </summary>
public class CoreRequireFn : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static CoreRequireFn()
    {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public CoreRequireFn()
    {
    }

    public override object invoke()
    {
        ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
        // Each vector is require's [lib :as alias] form; the value of require is returned and the
        // refer result is dropped.
        return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.set"),
            clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.gd.core"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "core")),
            clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.gd.combination"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "cb")));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }
}
