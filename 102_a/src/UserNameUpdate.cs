/*
 * User variant of update-fx: reads the :f-user-info function from args and passes it on with
 * ::users as store key and :user/name as id key, together with the collection and event.
 */
using clojure.lang;

public class UserNameUpdate : AFunction {
    internal static Keyword UsersKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "users");
    internal static Keyword FUserInfoKey = Keyword.intern((string)null, "f-user-info");
    internal static Keyword UserNameKey = Keyword.intern("user", "name");
    internal static Var SeqFn = RT.var("clojure.core", "seq");
    internal static Var UpdateFxFn = RT.var("nornerio.data-sync.sync-source.prop", "update-fx");
    internal static Var SeqPredFn = RT.var("clojure.core", "seq?");

    public override object invoke(object coll, object args, object @event) {
        object isSeq = ((IFn)SeqPredFn.getRawRoot()).invoke(args);
        // Args may arrive as a keyword-argument seq, such as (:f-user-info f), which becomes
        // {:f-user-info f}; a map is used as given.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)args))
            : args;
        // A missing :f-user-info entry is passed on as nil.
        object userInfo = RT.get(options, FUserInfoKey);
        return ((IFn)UpdateFxFn.getRawRoot()).invoke(UsersKey, UserNameKey, userInfo, coll, @event);
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
