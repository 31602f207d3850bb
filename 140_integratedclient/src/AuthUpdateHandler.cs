/*
 * Turns an auth update carrying old-username, username and token into a map of database steps
 * under :db-tx, which it returns for a caller to apply. When the username is unchanged, only the
 * stored OAuth token is replaced. When it changes, the whole auth entry is rewritten and per-user
 * state is cleared, and if a previous user existed a :stop-data-sync request naming that user is
 * added. The on-auth-update var setup binds an instance of this class as that var's root, and it
 * is called with two arguments, the first of which is ignored.
 */
using clojure.lang;

public class AuthUpdateHandler : AFunction {
    /// <summary>
    /// Keywords are interned once, in the static constructor. A null namespace gives a plain
    /// keyword such as :token, and a namespace gives a qualified one such as :db/assoc.
    /// </summary>
    internal static Keyword RegisterGameEventsOpIdKey;
    internal static Keyword GameStatusKey;
    internal static Keyword OldUsernameKey;
    internal static Keyword UsernameKey;
    internal static Keyword MultiQueueStatusKey;
    internal static Keyword AuthKey;
    internal static Keyword OauthKey;
    internal static Keyword DbAssocInKey;
    internal static Keyword TokenKey;
    internal static Keyword DbAssocKey;
    internal static Keyword UserNameKey;
    internal static Keyword DynamicEntityKey;
    internal static Keyword DbTxKey;
    internal static Keyword DynamicUiKey;
    internal static Keyword UserSessionKey;
    internal static Keyword OpIdKey;
    internal static Keyword StopDataSyncKey;
    /// <summary>
    /// The vars are held rather than their values. Each call reads the current root through
    /// getRawRoot, so thread-local bindings of these core functions are not seen.
    /// </summary>
    internal static Var SeqPredicateVar;
    internal static Var SomePredicateVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var NotEqualVar;
    static AuthUpdateHandler() {
        RegisterGameEventsOpIdKey = Keyword.intern("op-id", "register-game-events");
        GameStatusKey = Keyword.intern((string)null, "game-status");
        OldUsernameKey = Keyword.intern((string)null, "old-username");
        UsernameKey = Keyword.intern((string)null, "username");
        MultiQueueStatusKey = Keyword.intern((string)null, "multi-queue-status");
        AuthKey = Keyword.intern((string)null, "auth");
        OauthKey = Keyword.intern((string)null, "oauth");
        DbAssocInKey = Keyword.intern("db", "assoc-in");
        TokenKey = Keyword.intern((string)null, "token");
        DbAssocKey = Keyword.intern("db", "assoc");
        UserNameKey = Keyword.intern("user", "name");
        DynamicEntityKey = Keyword.intern((string)null, "dynamic-entity");
        DbTxKey = Keyword.intern((string)null, "db-tx");
        DynamicUiKey = Keyword.intern((string)null, "dynamic-ui");
        UserSessionKey = Keyword.intern((string)null, "user-session");
        OpIdKey = Keyword.intern((string)null, "op-id");
        StopDataSyncKey = Keyword.intern((string)null, "stop-data-sync");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SomePredicateVar = RT.var("clojure.core", "some?");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
    public AuthUpdateHandler() {
    }
    /// <summary>
    /// Always returns a map: either {:db-tx [...]} alone, or the same map with :stop-data-sync
    /// added when a previous user existed.
    /// </summary>
    public override object invoke(object context, object authUpdate) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(authUpdate);
        // A seq argument, such as keyword arguments passed as a list, is turned into a hash map of
        // alternating keys and values so the lookups below work. Any other value is used as it is.
        object update = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)authUpdate)) : authUpdate;
        // RT.get yields nil for a missing key or a null argument, so absent fields flow on as nil.
        object oldUsername = RT.get(update, OldUsernameKey);
        object username = RT.get(update, UsernameKey);
        object token = RT.get(update, TokenKey);
        // not= treats two nils as equal, so an update with neither an old nor a new username takes
        // the token-only branch.
        object userChanged = ((IFn)NotEqualVar.getRawRoot()).invoke(oldUsername, username);
        object result;
        if (!(userChanged is bool ? (bool)userChanged : userChanged != null)) {
            // Same user: there is one step, [:db/assoc-in [:auth :oauth] token], and the rest of
            // :auth is left as it was.
            result = (APersistentMap)RT.mapUniqueKeys(new object[] {DbTxKey, (APersistentVector)RT.vector(new object[] {(APersistentVector)RT.vector(new object[] {DbAssocInKey, (APersistentVector)RT.vector(new object[] {AuthKey, OauthKey}), token})})});
        }
        else {
            // New user: :auth is replaced whole with {:username new, :oauth token}.
            // :dynamic-entity, :dynamic-ui and :user-session are set to nil, and the
            // :multi-queue-status and :game-status entries keyed by the new username are also set
            // to nil. Example: old "a" and new "b" yield these six steps.
            APersistentMap resetTx = (APersistentMap)RT.mapUniqueKeys(new object[] {DbTxKey, (APersistentVector)RT.vector(new object[] {(APersistentVector)RT.vector(new object[] {DbAssocKey, AuthKey, (APersistentMap)RT.mapUniqueKeys(new object[] {UsernameKey, username, OauthKey, token})}), (APersistentVector)RT.vector(new object[] {DbAssocKey, DynamicEntityKey, null}), (APersistentVector)RT.vector(new object[] {DbAssocKey, DynamicUiKey, null}), (APersistentVector)RT.vector(new object[] {DbAssocKey, UserSessionKey, null}), (APersistentVector)RT.vector(new object[] {DbAssocInKey, (APersistentVector)RT.vector(new object[] {MultiQueueStatusKey, username}), null}), (APersistentVector)RT.vector(new object[] {DbAssocInKey, (APersistentVector)RT.vector(new object[] {GameStatusKey, username}), null})})});
            // some? is false only for nil. A first login with no old username adds no stop
            // request, while any non-nil old name, even false, adds one.
            object hadOldUser = ((IFn)SomePredicateVar.getRawRoot()).invoke(oldUsername);
            // :stop-data-sync holds a one-element vector whose map pairs the register-game-events
            // op id with the old user under :user/name.
            result = (hadOldUser is bool ? (bool)hadOldUser : hadOldUser != null) ? (object)((IFn)AssocVar.getRawRoot()).invoke(resetTx, StopDataSyncKey, (APersistentVector)RT.vector(new object[] {(APersistentMap)RT.mapUniqueKeys(new object[] {OpIdKey, RegisterGameEventsOpIdKey, UserNameKey, oldUsername})})) : resetTx;
        }
        return result;
    }
    /// <summary>
    /// Reports support for the two-argument call only, matching invoke.
    /// </summary>
    public override bool HasArity(int arity) {
        switch (arity) {
            case 2 : {
                return true;
            }
            default : {
                return false;
            }
        }
    }
}
