/*
 * Returns true when unknown-card? holds for at least one card. It returns false otherwise,
 * including for an empty or nil collection, because some then returns nil.
 */
using clojure.lang;

public class HasUnknownCardsFn : AFunction, Magic.Function<bool, object>
{
	internal static Var UnknownCardPredVar = RT.var("norsavel.poker-utils.card", "unknown-card?");

	internal static Var SomeVar = RT.var("clojure.core", "some");

	public bool invokeTyped(object cards)
	{
		return RT.booleanCast(((IFn)SomeVar.getRawRoot()).invoke(UnknownCardPredVar.getRawRoot(), cards));
	}

	public override object invoke(object cards)
	{
		// Boxes the result as the shared true and false constants.
		return invokeTyped(cards) ? Magic.Constants.True : Magic.Constants.False;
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
