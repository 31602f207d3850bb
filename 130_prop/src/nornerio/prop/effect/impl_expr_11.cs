/*
 * Registers this transform under the :default dispatch value; it turns one user entry into a :db
 * vector holding a single map.
 */
using clojure.lang;


public partial class DefaultTransform : AFunction {
    internal static Keyword DbKey;
    internal static Keyword UserNameKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static DefaultTransform() {
        DbKey = Keyword.intern(null, "db");
        UserNameKey = Keyword.intern("user", "name");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public DefaultTransform() {
    }

    /// <summary>
    /// Any other user key is written as it is: a partial user map keyed by :user/name, so the
    /// transaction upserts just that field.
    /// </summary>
    public override APersistentMap invokeTyped(object key, object value, object context, object user) {
        // A user given as a seq of alternating keys and values is rebuilt into a hash map; a map
        // is used as it is.
        object userIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(user);
        object userMap = (userIsSeq is bool ?(bool)userIsSeq : userIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)user)) : user;
        object userName = RT.get(userMap, UserNameKey);
        // Example: key :user/email, value v and user {:user/name n} give {:db [{:user/name n
        // :user/email v}]}. A user without :user/name gives {:user/name nil ...}. The context is
        // not read.
        return (APersistentMap)RT.mapUniqueKeys(DbKey, RT.vector(new object[] {RT.mapUniqueKeys(UserNameKey, userName, key, value)}));
    }

    public override object invoke(object key, object value, object context, object user) {
        return invokeTyped(key, value, context, user);
    }

    public override bool HasArity(int arity) {
        if (arity != 4) {
            return false;
        }
        return true;
    }
}


namespace  nornerio.prop.effect {
    public static class impl_expr_11 {

        public static void eval() {
            ((MultiFn)RT.var("nornerio.prop.effect.impl", "transform").getRawRoot()).addMethod(Keyword.intern(null, "default"), new DefaultTransform());
        }
    }
}
