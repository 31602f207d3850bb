/*
 * Turns one pair into a play option: the cards of the pair are made into a set and returned as
 * {:cards ...}.
 */
#pragma warning disable 109
public class PairCardSet : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword CardsKey;
	internal static clojure.lang.Var SetFn;
	static PairCardSet()
	{
		CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
		SetFn = clojure.lang.RT.var("clojure.core", "set");
	}

	public override clojure.lang.APersistentMap invokeTyped(object pair)
	{
		object pair2 = pair;
		return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { CardsKey, ((clojure.lang.IFn)SetFn.getRawRoot()).invoke(pair2) });
	}
	/// <summary>
	/// Untyped entry point that forwards to invokeTyped.
	/// </summary>
	public override object invoke(object pair)
	{
		return this.invokeTyped((object)pair);
	}

	public override bool HasArity(int c)
	{
		return c == 1;
	}
}

#pragma warning restore 109
