/*
 * Maps a card to :must-cards when contains? finds it in MustCardSet, and to :other-cards
 * otherwise, giving a two-way key for splitting cards.
 */
using clojure.lang;
public class MustCardClassifier : AFunction {
	internal static Keyword MustCardsKey;
	internal static Keyword OtherCardsKey;
	internal static Var ContainsFunc;
	internal object MustCardSet;
	static MustCardClassifier()
	{
		MustCardsKey = Keyword.intern(null, "must-cards");
		OtherCardsKey = Keyword.intern(null, "other-cards");
		ContainsFunc = RT.var("clojure.core", "contains?");
	}
	public MustCardClassifier() : base()
	{
	}
	public Keyword invokeTyped(object card)
	{
		// contains? tests keys, so MustCardSet must be a set or a map keyed by card; with a nil
		// set every card is :other-cards.
		object contained = ((IFn)ContainsFunc.getRawRoot()).invoke(MustCardSet, card);
		return RT.booleanCast(contained) ? MustCardsKey : OtherCardsKey;
	}
	public override object invoke(object card)
	{
		return this.invokeTyped(card);
	}
	public override bool HasArity(int i)
	{
		if (i != 1)
			return false;
		return true;
	}
}
