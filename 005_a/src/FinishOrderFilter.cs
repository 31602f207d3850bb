/// <summary>
/// Four-argument fn that walks moves in order and returns the first one that
/// nornerio.gd.core/can-play-finish? accepts for players. A bomb, straight flush or king bomb is
/// passed over while partner-finish? is falsy for the seat, unless the move list holds only one
/// move. rules is taken for call order but not read here.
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

    /// <summary>
    /// last-move: of the moves, the first that plays the seat's last cards. While the partner still
    /// plays, a bomb type is kept back from ending the hand.
    /// </summary>
    public override object invoke(object rules, object players, object pos, object moves)
    {
        // Evaluated once before the loop because it depends only on players and pos, not on the
        // move being tested.
        bool partnerFinished = clojure.lang.RT.booleanCast(((clojure.lang.IFn)PartnerFinishVar.getRawRoot()).invoke(players, pos));
        for (clojure.lang.ISeq s = clojure.lang.RT.seq(moves); s != null; s = s.next())
        {
            object move = s.first();
            // A move that cannot play out the seat's cards is skipped before its type is even
            // read.
            if (!clojure.lang.RT.booleanCast(((clojure.lang.IFn)CanPlayFinishVar.getRawRoot()).invoke(players, move))) continue;
            object type = clojure.lang.RT.get(move, CombiTypeKey);
            // Reference comparison works because keywords are interned: every :bomb keyword is the
            // same object as BombKey.
            bool bombType = type == (object)BombKey || type == (object)StraightFlushKey || type == (object)KingBombKey;
            // count(moves) is taken over the whole list, not the moves left. Example: moves [bomb
            // pair], both finishing, partner still playing: the bomb is skipped and the pair
            // returned; with moves [bomb] alone, count is 1 and the bomb is returned.
            if (bombType && !partnerFinished && clojure.lang.RT.count(moves) > 1) continue;
            return move;
        }
        // nil when moves is nil or empty or when no move passes both tests.
        return null;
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
