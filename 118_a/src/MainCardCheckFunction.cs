/*
 * One-argument closure over a state value that calls main-card? with state and c.
 * AllMainCardsCheckFunction creates one for each call and copies its state in. The var root is
 * read on every invoke, so a rebinding takes effect.
 */
using clojure.lang;

public class MainCardCheckFunction : AFunction
{
    internal static Var MainCardVar;
    
    internal object state;
    
    static MainCardCheckFunction()
    {
        MainCardVar = RT.var("nornerio.eqw.core", "main-card?");
    }
    
    public MainCardCheckFunction()
    {
    }
    
    public override object invoke(object c)
    {
        return ((IFn)MainCardVar.getRawRoot()).invoke(this.state, c);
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
