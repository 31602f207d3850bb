/*
 * Registers a DeleteVisibleFields instance under :delete-visible-fields in the effect-as-data-sync
 * multimethod. The class keeps, in static fields, the keywords and clojure.core vars that its
 * invokeTyped uses to turn such an event into a :db-tx effect; invoke forwards both arguments
 * there.
 */
using System;
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
    public static class server_event_expr_3
    {
        //var: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //value: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //class: clojure.lang.dynamic,file: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj
        public static void eval() {
            ((MultiFn)RT.var("nornerio.data-sync.sync-source.server-event", "effect-as-data-sync").getRawRoot()).addMethod(Keyword.intern(null, "delete-visible-fields"), new DeleteVisibleFields());
        }
    }
}

public partial class DeleteVisibleFields : AFunction {
    /// <summary>
    /// Handler for :delete-visible-fields; :field/ids names the fields to drop, likely matched
    /// through a set.
    /// </summary>
    internal static Keyword GameFieldSourceKeyword = Keyword.intern(null, "game-field-source");
    /// <summary>
    /// Namespaced: the event's key is :field/ids, and the id inside each held field is :field/id.
    /// </summary>
    internal static Keyword FieldIdsKeyword = Keyword.intern("field", "ids");
    internal static Keyword FTokenKeyword = Keyword.intern(null, "f-token");
    internal static Keyword UsernameKeyword = Keyword.intern(null, "username");
    internal static Keyword DbAssocInKeyword = Keyword.intern("db", "assoc-in");
    internal static Keyword DbTxKeyword = Keyword.intern(null, "db-tx");
    internal static Keyword GameFieldKeyword = Keyword.intern(null, "game-field");
    internal static Keyword FieldIdKeyword = Keyword.intern("field", "id");
    /// <summary>
    /// The vars are stored, not their functions; invokeTyped reads each root at call time.
    /// </summary>
    internal static Var SetVar = RT.var("clojure.core", "set");
    internal static Var NotVar = RT.var("clojure.core", "not");
    internal static Var CompVar = RT.var("clojure.core", "comp");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var FilterVar = RT.var("clojure.core", "filter");
    /// <summary>
    /// Tells a seq of alternating keys and values apart from a map before the data system is read.
    /// </summary>
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    public DeleteVisibleFields() {
    }
    /// <summary>
    /// The second argument is the whole event map despite its name; dispatch passes the event here.
    /// </summary>
    public override Object invoke(Object dataSys, Object field) {
        return invokeTyped(dataSys, field);
    }
    /// <summary>
    /// Only two-argument calls are reported as supported, which matches the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        else {
            return true;
        }
    }
}
