/// <summary>
/// Four-argument filter over finishing plays. It weighs the seat, its partner's position and finish
/// state, the finish order and base scoring. Its keywords show bombs, straight flushes and king
/// bombs are singled out.
/// </summary>
public class FinishOrderFilter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PlayerCountKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword FinishOrderKey;
    internal static clojure.lang.Keyword KingBombKey;
    internal static clojure.lang.Keyword StraightFlushKey;
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Keyword BombKey;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var PartnerPosVar;
    internal static clojure.lang.Var PartnerFinishVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var CanPlayFinishVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var CanAddBaseScoreVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var SeqVar;
    static FinishOrderFilter()
    {
        PlayerCountKey = clojure.lang.Keyword.intern((string)null, "player-count");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        FinishOrderKey = clojure.lang.Keyword.intern((string)null, "finish-order");
        KingBombKey = clojure.lang.Keyword.intern((string)null, "king-bomb");
        StraightFlushKey = clojure.lang.Keyword.intern((string)null, "straight-flush");
        CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        BombKey = clojure.lang.Keyword.intern((string)null, "bomb");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        PartnerPosVar = clojure.lang.RT.var("nornerio.gd.core", "partner-pos");
        PartnerFinishVar = clojure.lang.RT.var("nornerio.gd.core", "partner-finish?");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        CanPlayFinishVar = clojure.lang.RT.var("nornerio.gd.core", "can-play-finish?");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        CanAddBaseScoreVar = clojure.lang.RT.var("nornerio.gd.core", "can-add-base-score");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public FinishOrderFilter()
    {
    }
    public override bool HasArity(int arity)
    {
        if (arity != 4)
        {
            return false;
        }
        return true;
    }
}
