/*
 * Registers AddVisibleFields as the effect-as-data-sync method for the :add-visible-fields event
 * type. AssocFieldId is a two-argument step for reduce that indexes fields by :field/id.
 * AddVisibleFields is partial, and its invoke hands both arguments on to invokeTyped.
 */
using System;
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
    public static class server_event_expr_2
    {
        //var: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //value: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //class: clojure.lang.dynamic,file: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj
        public static void eval() {
            ((MultiFn)RT.var("nornerio.data-sync.sync-source.server-event", "effect-as-data-sync").getRawRoot()).addMethod(Keyword.intern(null, "add-visible-fields"), new AddVisibleFields());
        }
    }
}

/// <summary>
/// Used as a reducing function: each call adds one field to the accumulated map, keyed by that
/// field's :field/id.
/// </summary>
public class AssocFieldId : AFunction
{
	internal static Keyword FieldIdKeyword = Keyword.intern("field", "id");

	internal static Var AssocVar = RT.var("clojure.core", "assoc");
	
	public AssocFieldId()
	{
	}
	
	public override Object invoke(Object db, Object field)
	{
		// Starting from {}, the fields {:field/id 7} and {:field/id 9} give {7 {:field/id 7}, 9
		// {:field/id 9}}. A later field with the same id replaces the earlier one, and a field
		// without :field/id is stored under nil.
		return ((IFn)AssocVar.getRawRoot()).invoke(db, FieldIdKeyword.invoke(field), field);
	}
	
	public override bool HasArity(int arity)
	{
		if(arity != 2)
			return false;
		else
		{
			return true;
		}
	}
}

public partial class AddVisibleFields : AFunction {
    internal static Keyword GameFieldSourceKeyword = Keyword.intern(null, "game-field-source");
    internal static Keyword StartLineKeyword = Keyword.intern(null, "start-line");
    internal static Keyword SourceSpanKeyword = Keyword.intern(null, "source-span");
    internal static Keyword FTokenKeyword = Keyword.intern(null, "f-token");
    internal static Keyword FieldsKeyword = Keyword.intern(null, "fields");
    internal static Keyword UsernameKeyword = Keyword.intern(null, "username");
    internal static Keyword EndColumnKeyword = Keyword.intern(null, "end-column");
    internal static Keyword ColumnKeyword = Keyword.intern(null, "column");
    internal static Keyword DbAssocInKeyword = Keyword.intern("db", "assoc-in");
    internal static Keyword LineKeyword = Keyword.intern(null, "line");
    internal static Keyword EndLineKeyword = Keyword.intern(null, "end-line");
    internal static Keyword StartColumnKeyword = Keyword.intern(null, "start-column");
    internal static Keyword DbTxKeyword = Keyword.intern(null, "db-tx");
    internal static Keyword GameFieldKeyword = Keyword.intern(null, "game-field");
    internal static Keyword FieldIdKeyword = Keyword.intern("field", "id");
    internal static Var ValsVar = RT.var("clojure.core", "vals");
    internal static Var ReduceVar = RT.var("clojure.core", "reduce");
    internal static Var ConcatVar = RT.var("clojure.core", "concat");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    public AddVisibleFields() {
    }
    /// <summary>
    /// Takes the data system and the event, the same two arguments the multimethod's dispatch
    /// function receives, and returns whatever invokeTyped returns.
    /// </summary>
    public override Object invoke(Object dataSys, Object @event) {
        return invokeTyped(dataSys, @event);
    }
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        else {
            return true;
        }
    }
}
