/// <summary>
/// Backs throw-cards?: it compares the result of cards-type for the cards under the given state
/// with the :throw keyword using clojure.core/=, so any other type, nil included, gives false. It
/// adds no checks of its own.
/// </summary>
public class ThrowCardsCheck : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ThrowKey;
    internal static clojure.lang.Var CardsTypeVar;
    internal static clojure.lang.Var EqualsVar;
    public override object invoke(object state, object cards)
    {
	return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)((clojure.lang.IFn)CardsTypeVar.getRawRoot()).invoke(state, cards), ThrowKey);
    }
    public override bool HasArity(int arity)
    {
	if(arity!=2)
	return false;
	return true;
    }
    static ThrowCardsCheck()
    {
	ThrowKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "throw"));
	CardsTypeVar=(clojure.lang.RT.@var("nornerio.eqw.core", "cards-type"));
	EqualsVar=(clojure.lang.RT.@var("clojure.core", "="));
    }
}
