using clojure.lang;

/// <summary>
/// Step function over a [chosen, remaining] pair; only the one-argument arity is accepted.
/// </summary>
public class SeqTraversal : clojure.lang.AFunction
{
    internal static Var NthVar;
    internal static Var FirstVar;
    internal static Var NextVar;
    internal static Var SeqVar;
    internal static Var ConjVar;
    internal static Var ConsVar;
    
    static SeqTraversal()
    {
        NthVar = RT.var("clojure.core", "nth");
        FirstVar = RT.var("clojure.core", "first");
        NextVar = RT.var("clojure.core", "next");
        SeqVar = RT.var("clojure.core", "seq");
        ConjVar = RT.var("clojure.core", "conj");
        ConsVar = RT.var("clojure.core", "cons");
    }
    public SeqTraversal()
    {
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
