/// <summary>
/// Produces the one possible move for the :declare-end step of the ending phase: a vector holding a
/// map that copies :boss-bid into :dealer-bid and sets :dealer-give-up? from :boss-give-up?. The
/// position argument is ignored. ending_expr_73.eval adds an instance to the ending-possible-moves
/// multimethod under :declare-end, so calls take the shape (state, pos), matching the arity of 2
/// that HasArity reports.
/// </summary>
public class DeclareEndHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DealerGiveUpKey;
    internal static clojure.lang.Keyword BossGiveUpKey;
    internal static clojure.lang.Keyword DealerBidKey;
    internal static clojure.lang.Keyword BossBidKey;
    internal static clojure.lang.Var TrueP;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static DeclareEndHandler() {
        DealerGiveUpKey = clojure.lang.Keyword.intern((string)null, "dealer-give-up?");
        BossGiveUpKey = clojure.lang.Keyword.intern((string)null, "boss-give-up?");
        DealerBidKey = clojure.lang.Keyword.intern((string)null, "dealer-bid");
        BossBidKey = clojure.lang.Keyword.intern((string)null, "boss-bid");
        TrueP = clojure.lang.RT.@var("clojure.core", "true?");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }
    public DeclareEndHandler() {
    }
    public override clojure.lang.APersistentVector invokeTyped(object state, object _pos) {
        // A seq state is first rebuilt as a hash map from its alternating keys and values, so
        // keyword-argument states and map states are read the same way.
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        object stateMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)state))
            : state;
        object bossBid = clojure.lang.RT.@get(stateMap, (object)BossBidKey);
        object bossGiveUp = clojure.lang.RT.@get(stateMap, (object)BossGiveUpKey);
        // true? accepts only the boolean true: a truthy value such as 1 or :yes yields false, so
        // the move carries only the True or False constant.
        object gaveUp = ((clojure.lang.IFn)TrueP.getRawRoot()).invoke(bossGiveUp);
        object dealerGiveUp = (gaveUp is bool ? (bool)gaveUp : gaveUp != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        // A missing :boss-bid gives :dealer-bid nil, but the key is still present in the move map.
        object move = clojure.lang.RT.mapUniqueKeys(new object[]{DealerBidKey, bossBid, DealerGiveUpKey, dealerGiveUp});
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{move});
    }
    public override object invoke(object state, object _pos) {
        return invokeTyped(state, _pos);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class ending_expr_73 {
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "declare-end"), (clojure.lang.IFn)new DeclareEndHandler());
        }
    }
    public static class ending_expr_74 {
        public static void eval() {
        }
    }
}
