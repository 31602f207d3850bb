/*
 * Registers the :declare-chong-guan method of ending-possible-moves, which offers one move for the
 * player at the head of :chong-guan-queue. That player's entry in :players-chong-guan, indexed by
 * the queued position, supplies :count and :cards, and the position itself is returned as
 * :target-pos. The position argument passed in is ignored, so the move always names the head of
 * the queue.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareChongGuanMoves : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Keyword TargetPosKey;
internal static Keyword ChongGuanQueueKey;
internal static Keyword PlayersChongGuanKey;
internal static Keyword CountKey;
internal static Keyword CardsKey;
internal static Var NthVar;
internal static Var FirstVar;
internal static Var SeqVar;
internal static Var SeqPredicateVar;

        #endregion

    #region Constructors

    static DeclareChongGuanMoves()
    {
        TargetPosKey = RT.keyword(null, "target-pos");
        ChongGuanQueueKey = RT.keyword(null, "chong-guan-queue");
        PlayersChongGuanKey = RT.keyword(null, "players-chong-guan");
        CountKey = RT.keyword(null, "count");
        CardsKey = RT.keyword(null, "cards");
        NthVar = RT.var("clojure.core", "nth");
        FirstVar = RT.var("clojure.core", "first");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DeclareChongGuanMoves()
    {
    }

    #endregion

    public override APersistentVector invokeTyped(object state, object _pos)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        object stateMap = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)state))) : state);
        object queue = RT.get(stateMap, ChongGuanQueueKey);
        object playersChongGuan = RT.get(stateMap, PlayersChongGuanKey);
        // first reads the head of the queue without removing it; the queue itself is not changed
        // here.
        object targetPos = ((IFn)FirstVar.getRawRoot()).invoke(queue);
        // nth without a default throws when the position is past the end of players-chong-guan, so
        // every queued position must index into it.
        object entry = ((IFn)NthVar.getRawRoot()).invoke(playersChongGuan, targetPos);

        object entryIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(entry);
        // The entry goes through the same seq-to-map conversion as the state.
        object entryMap = (((entryIsSeq is bool) ? (bool)entryIsSeq : (entryIsSeq != null)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)entry))) : entry);
        object count = RT.get(entryMap, CountKey);
        object cards = RT.get(entryMap, CardsKey);

        // For example, queue [2 0] with entry {:count 1 :cards [c]} at index 2 gives [{:target-pos
        // 2, :count 1, :cards [c]}].
        return (APersistentVector)RT.vector(new object[]{RT.mapUniqueKeys(TargetPosKey, targetPos,
                                                                          CountKey, count,
                                                                          CardsKey, cards)});
    }

    public override object invoke(object state, object _pos)
    {
        return invokeTyped(state, _pos);
    }

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
        }

        return false;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_68
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod(Keyword.intern(null, "declare-chong-guan"), new DeclareChongGuanMoves());
        }
    }
}
