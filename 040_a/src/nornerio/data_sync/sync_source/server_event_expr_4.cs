/*
 * Turns add-visible-fields and delete-visible-fields events into :db-tx effects, and binds three
 * server-event vars. Both invokeTyped methods follow one path. They normalise the data system to a
 * map, get the username through its :f-token, read the fields now held under :game-field-source
 * and :game-field, and compute the new list. They return {:db-tx [[:db/assoc-in
 * [:game-field-source user :game-field] fields]]}, one assoc-in that replaces the whole list.
 */
using System;
using clojure.lang;

public partial class AddVisibleFields {
    /// <summary>
    /// The fields an add-visible-fields event names join the user's game fields (a field already
    /// there by :field/id is replaced).
    /// </summary>
    public Object invokeTyped(Object dataSys, Object @event) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(dataSys);
        // seq? decides this, with Clojure truthiness for a non-boolean result; a seq such as
        // (:f-token t :game-field-source s) becomes the map {:f-token t :game-field-source s}, and
        // a map passes through unchanged.
        object sys = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)dataSys)) : dataSys;
        // The :f-token value is called with :username, so a map there works as a lookup; a missing
        // :f-token ends in a NullReferenceException.
        object user = ((IFn)RT.get(sys, FTokenKeyword)).invoke(UsernameKeyword);
        object held = RT.get(RT.get(sys, GameFieldSourceKeyword), GameFieldKeyword);
        // Held fields come before the event's, so the event's copy wins an id both have: held
        // [{:field/id 1 :v a}] with event fields [{:field/id 1 :v b} {:field/id 2}] gives entries
        // for ids 1 and 2, the first holding :v b.
        object byId = ((IFn)ReduceVar.getRawRoot()).invoke(new AssocFieldId(), PersistentArrayMap.EMPTY, ((IFn)ConcatVar.getRawRoot()).invoke(held, RT.get(@event, FieldsKeyword)));
        // An array map's values keep insertion order, but past eight entries it becomes a hash map
        // and the stored order no longer follows insertion; with nothing held or added, seq gives
        // nil and the stored vector is [].
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(DbAssocInKeyword, RT.vector(GameFieldSourceKeyword, user, GameFieldKeyword), PersistentVector.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(byId))))));
    }
}

public partial class DeleteVisibleFields {
    /// <summary>
    /// The fields whose :field/id a delete-visible-fields event names leave the user's game fields.
    /// </summary>
    public Object invokeTyped(Object dataSys, Object @event) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(dataSys);
        object sys = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)dataSys)) : dataSys;
        object user = ((IFn)RT.get(sys, FTokenKeyword)).invoke(UsernameKeyword);
        object held = RT.get(RT.get(sys, GameFieldSourceKeyword), GameFieldKeyword);
        // set of nil is #{}, so an event without :field/ids removes nothing.
        object gone = ((IFn)SetVar.getRawRoot()).invoke(RT.get(@event, FieldIdsKeyword));
        // The predicate is (not (gone (:field/id f))): held [{:field/id 1} {:field/id 2}] with
        // :field/ids [2] keeps [{:field/id 1}], and the held order is preserved.
        object kept = ((IFn)FilterVar.getRawRoot()).invoke(((IFn)CompVar.getRawRoot()).invoke(NotVar.getRawRoot(), gone, FieldIdKeyword), held);
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(DbAssocInKeyword, RT.vector(GameFieldSourceKeyword, user, GameFieldKeyword), PersistentVector.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(kept)))));
    }
}

namespace nornerio.data_sync.sync_source
{
    public static class server_event_expr_4
    {
        public static void eval() {
            Var var = RT.var("nornerio.data-sync.sync-source.server-event", "open-when-received");
            var.bindRoot(new WhenReceivedLink());
            // The one arglist destructures a map holding :event/when-received.
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern("event", "when-received"))))}), Keyword.intern(null, "doc"), "打开事件收到时的超链接"));
        }
    }

    public static class server_event_expr_5
    {
        public static void eval() {
            Var var = RT.var("nornerio.data-sync.sync-source.server-event", "new-server-event");
            var.bindRoot(new ReceiveDirectEvent());
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "data-sys"), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "raw-event"))))}), Keyword.intern(null, "doc"), "收到直送事件：版本化的事件在Clojure域处理（数据同步、上报、同步超链接或打开超链接），其余交给c域"));
        }
    }

    public static class server_event_expr_6
    {
        public static void eval() {
            Var var = RT.var("nornerio.data-sync.sync-source.server-event", "hyperlink-synced");
            var.bindRoot(new RawEventOpener());
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "_"), RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "raw-event"))))}), Keyword.intern(null, "doc"), "超链接同步完成后，打开事件收到时的超链接"));
        }
    }
}
