/*
 * Sums the values of the map returned by om's CountByNum member. A Magic call site reads the
 * member, vals takes its values, and reduce adds them with clojure.core + starting from 0.
 */
using clojure.lang;
using Magic;

public class SumOfValues : AFunction
{
    internal static Var ValsVar;
    internal static Var ReduceVar;
    internal static Var PlusVar;
    
    /// <summary>
    /// ThreadStatic, so each thread builds its own call site the first time it runs invoke. That is
    /// why the null check sits inside invoke rather than in the static constructor.
    /// </summary>
    [global::System.ThreadStatic]
    internal static Magic.CallSiteZeroArityMember CallSiteRm;
    
    static SumOfValues()
    {
        ValsVar = RT.var("clojure.core", "vals");
        ReduceVar = RT.var("clojure.core", "reduce");
        PlusVar = RT.var("clojure.core", "+");
    }
    public SumOfValues()
    {
    }
    public override object invoke(object om)
    {
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        object plus = PlusVar.getRawRoot();
        object init = (object)0L;
        IFn vals = (IFn)ValsVar.getRawRoot();
        if ((object)CallSiteRm == null)
        {
            CallSiteRm = new CallSiteZeroArityMember("CountByNum");
        }
        // With the 0 seed, an empty map, whose vals is null, sums to 0. Values 2, 1 and 1 sum to
        // 4.
        return reduce.invoke(plus, init, (object)vals.invoke((object)CallSiteRm.Invoke(om)));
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
