/*
 * Splits transactions into user updates and everything else. All user transactions are merged into
 * one map, which is appended after the other transactions, so the output holds the non-user
 * transactions followed by at most one merged user map. Groups under any other key are not read.
 */
using clojure.lang;


public class UserEffectGrouper : AFunction {
    internal static Keyword TxOrEntityKey;
    internal static Keyword UserKey;
    internal static Var GroupByVar;
    internal static Var MergeVar;
    internal static Var ApplyVar;
    internal static Var TxTypeVar;
    internal static Var SomePredVar;
    internal static Var SeqVar;
    internal static Var FilterVar;
    internal static Var SeqPredVar;
    internal static Var ConjVar;

    static UserEffectGrouper() {
        TxOrEntityKey = Keyword.intern(null, "tx-or-entity");
        UserKey = Keyword.intern(null, "user");
        GroupByVar = RT.var("clojure.core", "group-by");
        MergeVar = RT.var("clojure.core", "merge");
        ApplyVar = RT.var("clojure.core", "apply");
        TxTypeVar = RT.var("nornerio.prop.effect.impl", "tx-type");
        SomePredVar = RT.var("clojure.core", "some?");
        SeqVar = RT.var("clojure.core", "seq");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public UserEffectGrouper() {
    }

    public override object invoke(object txs) {
        object grouped = ((IFn)GroupByVar.getRawRoot()).invoke(TxTypeVar.getRawRoot(), txs);
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(grouped);
        object groups = (isSeq is bool ?(bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)grouped)) : grouped;
        object userTxs = RT.get(groups, UserKey);
        object otherTxs = RT.get(groups, TxOrEntityKey);
        // Merging uses merge, so on duplicate keys the later user transaction wins. Example:
        // [{:user/name n :x 1} {:user/name n :y 2} t] gives (t {:user/name n :x 1 :y 2}). With no
        // user transactions, merge returns nil and filter some? drops it. With no other
        // transactions, conj onto nil builds a one-item list.
        return ((IFn)FilterVar.getRawRoot()).invoke(SomePredVar.getRawRoot(), ((IFn)ConjVar.getRawRoot()).invoke(otherTxs, ((IFn)ApplyVar.getRawRoot()).invoke(MergeVar.getRawRoot(), userTxs)));
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
