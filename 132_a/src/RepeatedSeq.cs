/*
 * One-argument function returning (repeat RepeatValue x), a lazy seq of x repeated RepeatValue
 * times; ConnectRepeatAssigner mapcats it over the connected values so each appears repeat-cnt
 * times.
 */
using clojure.lang;

public class RepeatedSeq : clojure.lang.AFunction
{
    internal static Var RepeatVar;
    internal object RepeatValue;

    static RepeatedSeq()
    {
        RepeatedSeq.RepeatVar = clojure.lang.RT.var("clojure.core", "repeat");
    }

    public RepeatedSeq()
    {
    }

    public override object invoke(object rank)
    {
        return ((IFn)RepeatedSeq.RepeatVar.getRawRoot()).invoke(this.RepeatValue, rank);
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
