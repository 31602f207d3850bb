/*
 * Stores a status delta in game at the path [type pos], taking pos from the delta's :pos, and
 * settles clashes with merge-by-timestamp against the entry already there.
 */
using clojure.lang;

public class UpdateStatusFn : AFunction {
    internal static Keyword PosKey;
    internal static Var MergeByTimestampVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var UpdateInVar;

    static UpdateStatusFn() {
        PosKey = Keyword.intern(null, "pos");
        MergeByTimestampVar = RT.var("nornerio.card-game.core", "merge-by-timestamp");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public UpdateStatusFn() {
    }

    public override object invoke(object type, object game, object delta) {
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(delta);
        // A seq delta of key/value pairs is made into a hash map only to read :pos from it.
        object deltaMap = !(isSeq is bool ? (bool)isSeq : isSeq != null) ? delta :
            (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)delta));
        object pos = RT.get(deltaMap, PosKey);
        // update-in calls (merge-by-timestamp existing delta); a missing entry is nil, and its nil
        // timestamp lets the delta win.
        return ((IFn)UpdateInVar.getRawRoot()).invoke(game, (APersistentVector)RT.vector(new object[]{type, pos}), MergeByTimestampVar.getRawRoot(), delta);
    }

    public override bool HasArity(int f) {
        if (f != 3) {
            return false;
        }

        return true;
    }
}
