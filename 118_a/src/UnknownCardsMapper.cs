/*
 * Lazily maps unknown-card over cards, giving a sequence of the same length; a nil or empty input
 * gives an empty sequence.
 */
using clojure.lang;

public class UnknownCardsMapper : AFunction
{
	internal static Var UnknownCardVar = RT.var("norsavel.poker-utils.card", "unknown-card");

	internal static Var MapVar = RT.var("clojure.core", "map");

	public override object invoke(object cards)
	{
		return ((IFn)MapVar.getRawRoot()).invoke(UnknownCardVar.getRawRoot(), cards);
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
