using System;
using clojure.lang;

/// <summary>
/// The num that ranks a combination, from the onmap of its nums: the highest num among those held
/// most often (the pair's num, the three of a full house), as the onmap's own order ranks them.
/// </summary>
public class RankDefaultFunction : AFunction
{
    readonly static internal Var HighestNumVar = RT.var("norsavel.poker-utils.combination.onmap", "-highest-num");
    public override Object invoke(Object type, Object om)
    {
        return ((IFn)HighestNumVar.getRawRoot()).invoke(om);
    }
    public override bool HasArity(int n)
    {
        return n == 2;
    }
}
