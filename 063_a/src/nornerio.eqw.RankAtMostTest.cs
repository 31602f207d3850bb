/// <summary>
/// One-argument predicate, true when the fixed rank is less than or equal to the given rank under
/// Numbers.lte; invoke boxes the outcome as Magic's True or False constant.
/// </summary>
public class RankAtMostTest : clojure.lang.AFunction, Magic.Function<bool, object>
{
    internal object rank;
    public bool invokeTyped(object otherRank)
    {
	return clojure.lang.Numbers.lte(rank, otherRank);
    }
    public override object invoke(object otherRank)
    {
	return (invokeTyped(otherRank))?((object)Magic.Constants.True):((object)Magic.Constants.False);
    }
    public override bool HasArity(int arity)
    {
	if(arity!=1)
	return false;
	return true;
    }
}
