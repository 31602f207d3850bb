/*
 * Inclusive range test for a rank: true when MinRank <= rank <= MaxRank, where a nil bound means
 * no limit on that side. For example, bounds 3 and 10 accept 3 and 10 but reject 11.
 */
using Magic;

public class RankInRange : clojure.lang.AFunction, Function<bool, object>
{
    internal object MinRank;
    internal object MaxRank;

    public RankInRange()
    {
    }

    public bool invokeTyped(object rank)
    {
        bool noMin = object.ReferenceEquals(this.MinRank, (object) null);
        // The upper bound is only checked once the lower one passes.
        bool aboveMin = noMin ? noMin : clojure.lang.Numbers.lte(this.MinRank, rank);
        bool inRange;
        if (!aboveMin)
        {
            inRange = aboveMin;
        }
        else
        {
            bool noMax = object.ReferenceEquals(this.MaxRank, (object) null);
            inRange = noMax ? noMax : clojure.lang.Numbers.gte(this.MaxRank, rank);
        }
        return inRange;
    }

    public override object invoke(object rank)
    {
        return invokeTyped(rank) ? (object) Constants.True : (object) Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
