/*
 * Returns the winning positions as a vector. It runs calc-score on the state, takes the :final
 * value, passes that to points-detail, reads the :win group and maps :pos over it with mapv.
 */
using clojure.lang;

using System;
using Object = System.Object;

public class WinnerList : AFunction
{
    internal static Keyword PosKey;
    internal static Keyword FinalKey;
    internal static Keyword WinKey;
    internal static Var CalcScoreVar;
    internal static Var MapvVar;
    internal static Var PointsDetailVar;

    static WinnerList()
    {
        PosKey = Keyword.intern((string)null, "pos");
        FinalKey = Keyword.intern((string)null, "final");
        WinKey = Keyword.intern((string)null, "win");
        CalcScoreVar = RT.var("nornerio.eqw", "calc-score");
        MapvVar = RT.var("clojure.core", "mapv");
        PointsDetailVar = RT.var("nornerio.eqw", "points-detail");
    }

    public WinnerList()
    {
    }

    public override object invoke(object state)
    {
        // When there is no :win group, mapv over nil yields []; a :win group [{:pos 0 …} {:pos 3
        // …}] gives [0 3].
        return ((IFn)MapvVar.getRawRoot()).invoke(PosKey, (WinKey.invoke(((IFn)PointsDetailVar.getRawRoot()).invoke(FinalKey.invoke(((IFn)CalcScoreVar.getRawRoot()).invoke(state))))));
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
