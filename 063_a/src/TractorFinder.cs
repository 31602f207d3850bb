/*
 * Function of one card collection that calls find-cards with RankFunction and the vector [:tractor
 * 1] and returns its result. RankFunction must be set before invoking.
 */
using clojure.lang;
public class TractorFinder : AFunction {
	internal static Keyword TractorKey;
	internal static Var FindCardsFunc;
	internal object RankFunction;
	static TractorFinder()
	{
		TractorKey = Keyword.intern(null, "tractor");
		FindCardsFunc = RT.var("nornerio.eqw.core", "find-cards");
	}
	public TractorFinder() : base()
	{
	}
	public override object invoke(object i)
	{
		return ((IFn)FindCardsFunc.getRawRoot()).invoke(RankFunction, i, RT.vector(TractorKey, 1L));
	}
	public override bool HasArity(int i)
	{
		if (i != 1)
			return false;
		return true;
	}
}
