/*
 * Classifies a transaction as :user when it carries a truthy :user/name and as :tx-or-entity
 * otherwise; these are the two group keys UserEffectGrouper reads.
 */
using clojure.lang;


public class TxTypeDispatch : AFunction {
    internal static Keyword ElseKey;
    internal static Keyword TxOrEntityKey;
    internal static Keyword UserNameKey;
    internal static Keyword UserKey;

    static TxTypeDispatch() {
        ElseKey = Keyword.intern(null, "else");
        TxOrEntityKey = Keyword.intern(null, "tx-or-entity");
        UserNameKey = Keyword.intern("user", "name");
        UserKey = Keyword.intern(null, "user");
    }

    public TxTypeDispatch() {
    }

    public override Keyword invokeTyped(object tx) {
        object userName = ((IFn)UserNameKey).invoke(tx);
        // This follows Clojure truthiness, so {:user/name false} counts like nil and gives
        // :tx-or-entity. A transaction without the key, or one that is not a map, also looks up
        // nil.
        return (userName is bool ?(bool)userName : userName != null) ? UserKey : TxOrEntityKey;
    }

    public override object invoke(object tx) {
        return invokeTyped(tx);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
