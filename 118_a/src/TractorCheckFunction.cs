/*
 * One-argument predicate that forwards each card group c to tractor? together with the captured
 * state and Level. Both fields must be set before use. The var root is read on every call, so
 * rebinding tractor? takes effect.
 */
using clojure.lang;

public class TractorCheckFunction : AFunction
{
    internal static Var TractorVar;
    
    internal object state;
    
    internal int Level;
    
    static TractorCheckFunction()
    {
        TractorVar = RT.var("nornerio.eqw.core", "tractor?");
    }
    
    public TractorCheckFunction()
    {
    }
    
    public override object invoke(object c)
    {
        return ((IFn)TractorVar.getRawRoot()).invoke(this.state, c, this.Level);
    }
    
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
