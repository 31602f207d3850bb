/*
 * Registers the transform for :user/items. The user's items are looked up in the context by user
 * name. They are passed to merge-items together with the normalized context, the user and the
 * entry's value, and the result of merge-items becomes the :db value.
 */
using clojure.lang;


public class UserItemsTransform : AFunction {
    internal static Keyword UserItemsKey;
    internal static Keyword DbKey;
    internal static Keyword UserNameKey;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var MergeItemsVar;

    static UserItemsTransform() {
        UserItemsKey = Keyword.intern(null, "user-items");
        DbKey = Keyword.intern(null, "db");
        UserNameKey = Keyword.intern("user", "name");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        MergeItemsVar = RT.var("nornerio.prop.effect.impl", "merge-items");
    }

    public UserItemsTransform() {
    }

    public override APersistentMap invokeTyped(object key, object value, object context, object user) {
        object contextArg = context;
        object contextIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(contextArg);
        // Context and user may each arrive as a seq of alternating keys and values; both are
        // rebuilt into hash maps before any lookup and are passed on in that form.
        object contextMap = (contextIsSeq is bool ?(bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)contextArg)) : contextArg;
        object contextValue = contextMap;
        object userItems = RT.get(contextMap, UserItemsKey);
        object userArg = user;
        object userIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(userArg);
        object userMap = (userIsSeq is bool ?(bool)userIsSeq : userIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)userArg)) : userArg;
        object userValue = userMap;
        object userName = RT.get(userMap, UserNameKey);
        // :user-items must be callable with one argument, such as a map or a function. If it is a
        // map keyed by name, an unknown or nil name gives nil items.
        object items = ((IFn)userItems).invoke(userName);
        // Example: context {:user-items {n [i]}}, user {:user/name n} and value v give {:db
        // (merge-items ctx user [i] v)}.
        return (APersistentMap)RT.mapUniqueKeys(DbKey, ((IFn)MergeItemsVar.getRawRoot()).invoke(contextValue, userValue, items, value));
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
    public static class impl_expr_9 {

        public static void eval() {
            ((MultiFn)RT.var("nornerio.prop.effect.impl", "transform").getRawRoot()).addMethod(Keyword.intern("user", "items"), new UserItemsTransform());
        }
    }
}
