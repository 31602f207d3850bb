/*
 * Predicate that is true when a card's :suit is the keyword :j; FlopLevelDecider uses it with
 * remove to keep such cards out of the first flop pick.
 */
using clojure.lang;

public class JokerSuitCheck : AFunction
{

	public override object invoke(object card)
	{
		return ((IFn)EqualVar.getRawRoot()).invoke(JKeyword, SuitKeyword.invoke(card));
	}

	public override bool HasArity(int i)
	{
		if (i != 1)
		{
			return false;
		}
		return true;
	}

	static JokerSuitCheck()
	{
		SuitKeyword = Keyword.intern(null, "suit");
		JKeyword = Keyword.intern(null, "j");
		EqualVar = RT.var("clojure.core", "=");
	}

	internal static Keyword SuitKeyword;

	internal static Keyword JKeyword;

	internal static Var EqualVar;
}
