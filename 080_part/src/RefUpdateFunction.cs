using clojure.lang;
public class RefUpdateFunction : AFunction
{
    readonly static internal Var DerefVar,CommuteVar,ConjVar;
    static RefUpdateFunction(){DerefVar = RT.var("clojure.core", "deref");CommuteVar = RT.var("clojure.core", "commute");ConjVar = RT.var("clojure.core", "conj");}
    /// <summary>
    /// Reports only the zero-argument arity; the Vars are resolved once per type.
    /// </summary>
    public override bool HasArity(int n)
    {
        return n == 0;
    }
}
