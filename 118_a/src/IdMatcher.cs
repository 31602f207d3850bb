/*
 * Calls ids as a function on the card's :id; with a set this returns the id when it is present and
 * nil when it is not.
 */
using clojure.lang;

public class IdMatcher : AFunction
{
	internal static Keyword IdKeyword = Keyword.intern(null, "id");

	internal object ids;

	public override object invoke(object card)
	{
		return ((IFn)ids).invoke(IdKeyword.invoke(card));
	}

	public override bool HasArity(int c)
	{
		if (c != 1)
		{
			return false;
		}
		return true;
	}
}
