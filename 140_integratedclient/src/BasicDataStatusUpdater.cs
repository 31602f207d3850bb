/*
 * Computes the basic data status after a sync event and returns a :db-tx step that writes it, or
 * null when the status would not change. A present game field always means :basic-data-ok. Without
 * one, an error map is built only when no status was stored yet and the event's :sync-result is
 * falsy; in every other case the stored status is kept. The status is read from
 * :design/basic-data-status in the context but written under the basic-data-status key qualified
 * with this namespace's name.
 */
using clojure.lang;

public class BasicDataStatusUpdater : AFunction {
    /// <summary>
    /// Interned once. :http-response and :exception are also called as functions, which makes each
    /// keyword look itself up in its argument.
    /// </summary>
    internal static Keyword HttpResponseKey;
    internal static Keyword BasicDataOkKey;
    internal static Keyword ElseKey;
    internal static Keyword SyncEventToUserMsgKey;
    internal static Keyword DesignBasicDataStatusKey;
    internal static Keyword RawExceptionKey;
    internal static Keyword SyncResultKey;
    internal static Keyword ErrorTipKey;
    internal static Keyword DbAssocKey;
    internal static Keyword ExceptionKey;
    internal static Keyword DbTxKey;
    internal static Keyword GameFieldKey;
    internal static Keyword BasicDataStatusKey;
    /// <summary>
    /// Core functions are read from their var roots on each call.
    /// </summary>
    internal static Var NotVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    internal static Var NotEqualVar;
    static BasicDataStatusUpdater() {
        HttpResponseKey = Keyword.intern((string)null, "http-response");
        BasicDataOkKey = Keyword.intern((string)null, "basic-data-ok");
        ElseKey = Keyword.intern((string)null, "else");
        SyncEventToUserMsgKey = Keyword.intern("design", "f-sync-event->user-msg");
        DesignBasicDataStatusKey = Keyword.intern("design", "basic-data-status");
        RawExceptionKey = Keyword.intern((string)null, "raw-exception");
        SyncResultKey = Keyword.intern((string)null, "sync-result");
        ErrorTipKey = Keyword.intern((string)null, "error-tip");
        DbAssocKey = Keyword.intern("db", "assoc");
        ExceptionKey = Keyword.intern((string)null, "exception");
        DbTxKey = Keyword.intern((string)null, "db-tx");
        GameFieldKey = Keyword.intern((string)null, "game-field");
        BasicDataStatusKey = Keyword.intern("nornerio.integrated-client.design.sync-basic-data-after-auth", "basic-data-status");
        NotVar = RT.var("clojure.core", "not");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
    public BasicDataStatusUpdater() {
    }
    /// <summary>
    /// Either argument may arrive as a seq of key/value pairs, in which case it is turned into a
    /// hash map.
    /// </summary>
    public override object invoke(object context, object syncEvent) {
        object contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
        object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
        object status = RT.get(contextMap, DesignBasicDataStatusKey);
        object syncEventToUserMsg = RT.get(contextMap, SyncEventToUserMsgKey);
        object gameField = RT.get(contextMap, GameFieldKey);
        object eventIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(syncEvent);
        object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)syncEvent)) : syncEvent;
        object syncResult = RT.get(eventMap, SyncResultKey);
        object newStatus;
        // With a truthy :game-field, the event is not inspected at all.
        if (!(gameField is bool ? (bool)gameField : gameField != null)) {
            // This is true only for null; a stored false counts as present.
            bool statusMissing = Util.identical(status, null);
            bool failed;
            // When a status exists, failed stays false and the existing status is kept, even if
            // this sync failed.
            if (!statusMissing) {
                failed = statusMissing;
            }
            else {
                // With no stored status, a nil or false :sync-result marks failure. A truthy one
                // leaves failed false and newStatus null, so nothing is written.
                failed = !(syncResult is bool ? (bool)syncResult : syncResult != null);
            }
            // The error map holds the :exception found under the event's :http-response, which is
            // nil when either is missing. It also holds the user message from the context
            // function, which is called only on this branch.
            newStatus = failed ? (APersistentMap)RT.mapUniqueKeys(new object[] {RawExceptionKey, ((IFn)ExceptionKey).invoke((object)((IFn)HttpResponseKey).invoke(eventMap)), ErrorTipKey, ((IFn)syncEventToUserMsg).invoke(eventMap)}) : status;
        }
        else {
            newStatus = BasicDataOkKey;
        }
        // Example: with a game field present and :basic-data-ok already stored, nothing changes
        // and the result is null. With no status stored, the step writes :basic-data-ok.
        object changed = ((IFn)NotEqualVar.getRawRoot()).invoke(newStatus, status);
        return (changed is bool ? (bool)changed : changed != null) ? (APersistentMap)RT.mapUniqueKeys(new object[] {DbTxKey, (APersistentVector)RT.vector(new object[] {(APersistentVector)RT.vector(new object[] {DbAssocKey, BasicDataStatusKey, newStatus})})}) : null;
    }
    /// <summary>
    /// Only the two-argument form is accepted.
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
