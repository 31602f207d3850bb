/*
 * Binds the root of the straight-lack var to a StraightLackFinder and gives it arglists, doc and
 * source-position metadata. Given nums, the finder converts them to points and builds every run of
 * five consecutive points that could hold both the lowest and highest held point. Those runs are
 * clamped between one below the point of :2 and the point of :a. For each run it returns the
 * sorted nums of the points not yet held: FirstFiveSet makes each run a set, ExceptSetFn removes
 * held points, and PointsToNumsMapper maps points back to nums.
 */
using System;
using clojure.lang;
using Magic;

namespace nornerio.gd.combination
{
public static class type_expr_21
{
    public static void eval()
    {
        {
            Var v = RT.var("nornerio.gd.combination.type", "straight-lack");
            v.bindRoot(new StraightLackFinder());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(((object)Keyword.intern(null, "arglists") as Object), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "nums")) }), ((object)Keyword.intern(null, "doc") as Object), "给定一组牌 :num ,找出可以跟其连成顺子的缺牌 :num ,不考虑花色 ,不考虑变的牌\n  顺的上封顶是 :a ,下封底也是 :a ,:a 做底时其点数比 :2 低1点", ((object)Keyword.intern(null, "source-span") as Object), RT.mapUniqueKeys(((object)Keyword.intern(null, "start-line") as Object), RT.intCast(230L), ((object)Keyword.intern(null, "start-column") as Object), RT.intCast(2L), ((object)Keyword.intern(null, "end-line") as Object), RT.intCast(249L), ((object)Keyword.intern(null, "end-column") as Object), RT.intCast(38L)), ((object)Keyword.intern(null, "column") as Object), RT.intCast(2L), ((object)Keyword.intern(null, "line") as Object), RT.intCast(230L), ((object)Keyword.intern(null, "file") as Object), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
        }
    }
}
}

public class StraightLackFinder : AFunction
{

    #region Vars

    internal static readonly Keyword TwoKey = Keyword.intern(null, "2");
    internal static readonly Keyword AceKey = Keyword.intern(null, "a");
    internal static readonly Var SetFn = RT.var("clojure.core", "set");
    internal static readonly Var LastFn = RT.var("clojure.core", "last");
    internal static readonly Var PointToNumVar = RT.var("nornerio.gd.combination.type", "point->num");
    internal static readonly Var TakeFn = RT.var("clojure.core", "take");
    internal static readonly Var MinusFn = RT.var("clojure.core", "-");
    internal static readonly Var IncFn = RT.var("clojure.core", "inc");
    internal static readonly Var RangeFn = RT.var("clojure.core", "range");
    internal static readonly Var DifferenceFn = RT.var("clojure.set", "difference");
    internal static readonly Var IterateFn = RT.var("clojure.core", "iterate");
    internal static readonly Var DecFn = RT.var("clojure.core", "dec");
    internal static readonly Var MapFn = RT.var("clojure.core", "map");
    internal static readonly Var SortFn = RT.var("clojure.core", "sort");
    internal static readonly Var PlusFn = RT.var("clojure.core", "+");
    internal static readonly Var NumToPointFn = RT.var("nornerio.gd.combination.type", "num->point");
    internal static readonly Var FirstFn = RT.var("clojure.core", "first");
    internal static readonly Var RestFn = RT.var("clojure.core", "rest");
    internal static readonly Var NumsToPointsFn = RT.var("nornerio.gd.combination.type", "nums->points");


    #endregion

    #region C# constructor

    public StraightLackFinder()
    {
        
    }

    #endregion

    #region Invoke methods

    public override Object invoke(Object nums)
    {
        // nums->points is called with true and the result is sorted, so first and last are the
        // lowest and highest held points; duplicate points only affect those two ends.
        Object sorted = ((IFn)(SortFn.getRawRoot())).invoke(((IFn)(NumsToPointsFn.getRawRoot())).invoke(nums, Constants.True));
        Object point_set = ((IFn)(SetFn.getRawRoot())).invoke(sorted);
        Object min_p = ((IFn)(FirstFn.getRawRoot())).invoke(sorted);
        Object max_p = ((IFn)(LastFn.getRawRoot())).invoke(sorted);
        Object max_int = ((IFn)(NumToPointFn.getRawRoot())).invoke(AceKey);
        // Together with max_int, this sets the outer limits that every window is clamped to.
        Object min_int = ((IFn)(DecFn.getRawRoot())).invoke(((IFn)(NumToPointFn.getRawRoot())).invoke(TwoKey));
        // Any five-point window containing both min_p and max_p must lie within [max_p - 4, min_p
        // + 4], and the clamps keep it inside the allowed points.
        Object replace_min = Numbers.max(min_int, ((IFn)(MinusFn.getRawRoot())).invoke(max_p, 4L));
        Object replace_max = Numbers.min(max_int, ((IFn)(PlusFn.getRawRoot())).invoke(min_p, 4L));
        Object replace = ((IFn)(RangeFn.getRawRoot())).invoke(replace_min, ((IFn)(IncFn.getRawRoot())).invoke(replace_max));
        // Counts the five-point windows in the inclusive range: the range length is replace_max -
        // replace_min + 1, and 4 is subtracted from it. Example with points 5, 6, 8 and no
        // clamping: the range is 4..9, the count is 9 - 4 - 3 = 2, the windows are {4..8} and
        // {5..9}, and the lacks are (4 7) and (7 9).
        Object replace_cnt = ((IFn)(MinusFn.getRawRoot())).invoke(replace_max, replace_min, 3L);
        // iterate rest yields successive suffixes of the range, and take keeps replace_cnt of
        // them. A zero or negative count gives an empty result; points 5 and 10 give range 6..9
        // and count 0. Each difference is sorted because sets carry no order.
        return ((IFn)(MapFn.getRawRoot())).invoke(new PointsToNumsMapper(), ((IFn)(MapFn.getRawRoot())).invoke(SortFn.getRawRoot(), ((IFn)(MapFn.getRawRoot())).invoke(new ExceptSetFn()
        {
            Excluded = point_set,
        }, ((IFn)(MapFn.getRawRoot())).invoke(new FirstFiveSet(), ((IFn)(TakeFn.getRawRoot())).invoke(replace_cnt, ((IFn)(IterateFn.getRawRoot())).invoke(RestFn.getRawRoot(), replace))))));
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}

/// <summary>
/// Holds the held-point set in Excluded, which the object initializer sets; invoke returns the
/// window set minus those points via clojure.set/difference.
/// </summary>
public class ExceptSetFn : AFunction
{

    #region Vars

    internal static readonly Var DifferenceVar = RT.var("clojure.set", "difference");

    internal object Excluded;

    #endregion

    #region C# constructor

    public ExceptSetFn()
    {
        
    }

    #endregion

    #region Invoke methods

    public override Object invoke(Object i)
    {
        return ((IFn)(DifferenceVar.getRawRoot())).invoke(i, Excluded);
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}

/// <summary>
/// Takes the first five points of a suffix and makes a set; every suffix taken has at least five
/// points, since replace_cnt counts only full windows.
/// </summary>
public class FirstFiveSet : AFunction
{

    #region Vars

    internal static readonly Var SetFn = RT.var("clojure.core", "set");
    internal static readonly Var TakeFn = RT.var("clojure.core", "take");

    #endregion

    #region C# constructor

    public FirstFiveSet()
    {
        
    }

    #endregion

    #region Invoke methods

    public override Object invoke(Object i)
    {
        return ((IFn)(SetFn.getRawRoot())).invoke(((IFn)(TakeFn.getRawRoot())).invoke(5L, i));
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}

/// <summary>
/// Maps point-&gt;num over one sorted seq of lacking points, turning it back into nums; like the
/// surrounding maps, the result is lazy.
/// </summary>
public class PointsToNumsMapper : AFunction
{

    #region Vars

    internal static readonly Var PointToNumVar = RT.var("nornerio.gd.combination.type", "point->num");
    internal static readonly Var MapFn = RT.var("clojure.core", "map");

    #endregion

    #region C# constructor

    public PointsToNumsMapper()
    {
        
    }

    #endregion

    #region Invoke methods

    public override Object invoke(Object i)
    {
        return ((IFn)(MapFn.getRawRoot())).invoke(PointToNumVar.getRawRoot(), i);
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}
