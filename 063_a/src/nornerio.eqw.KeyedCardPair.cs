/// <summary>
/// Returns the vector [key card], where key is KeySelector applied to the card, so
/// SmallerSingleFinder can order singles by rank and still return the card itself.
/// </summary>
public class KeyedCardPair : clojure.lang.AFunction
{
    internal object KeySelector;
    public clojure.lang.APersistentVector invokeTyped(object card)
    {
	return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{((clojure.lang.IFn)(KeySelector)).invoke(card), card});
    }
    public override object invoke(object card)
    {
	return invokeTyped(card);
    }
    public override bool HasArity(int arity)
    {
	if(arity!=1)
	return false;
	return true;
    }
}
