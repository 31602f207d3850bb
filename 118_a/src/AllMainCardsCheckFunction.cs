/*
 * Answers whether every card in a collection passes main-card? for one shared state value.
 * invokeTyped wraps state in a fresh MainCardCheckFunction, hands it to every? and turns the
 * result into a bool. invoke boxes that bool, and only arity 1 is accepted.
 */
using clojure.lang;

public class AllMainCardsCheckFunction : AFunction, Magic.Function<bool, object>
{
    internal static Var MainCardVar;
    
    internal static Var EveryVar;
    
    internal object state;
    
    static AllMainCardsCheckFunction()
    {
        MainCardVar = RT.var("nornerio.eqw.core", "main-card?");
        EveryVar = RT.var("clojure.core", "every?");
    }
    
    public AllMainCardsCheckFunction()
    {
    }
    
    public virtual bool invokeTyped(object cards)
    {
        IFn every = (IFn)EveryVar.getRawRoot();
        MainCardCheckFunction isMainCard = new MainCardCheckFunction();
        // state must be set on this object before the call, because it is copied into the per-call
        // checker here. An empty collection gives true, as every? does for empty input.
        isMainCard.state = this.state;
        object result = every.invoke(isMainCard, cards);
        return RT.booleanCast(result);
    }
    
    public override object invoke(object cards)
    {
        return this.invokeTyped(cards) ? Magic.Constants.True : Magic.Constants.False;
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
