/*
 * Returns the element of Source at a given index using nth, so a collection can serve as the
 * one-argument function passed to map.
 */
using clojure.lang;

public class NthAccessor : clojure.lang.AFunction
{
    internal static Var NthVar;

    /// <summary>
    /// Set by the caller before invocation; HintMainCountsEntries assigns mainInfo here.
    /// </summary>
    internal object Source;

    static NthAccessor()
    {
        NthVar = RT.var("clojure.core", "nth");
    }

    public NthAccessor()
    {
    }

    public override object invoke(object index)
    {
        return ((IFn) (object) NthAccessor.NthVar.getRawRoot()).invoke(this.Source, index);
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
