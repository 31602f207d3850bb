/*
 * Defines filter-invalid-field-ids: eval attaches metadata naming valid-fields, single-old-valid?
 * and field-ids, then binds the var root to a FilterInvalidFieldIds. That function derives a flag
 * from single-old-valid? and the number of ids, captures it with valid-fields in a
 * GlobalQueuePredicate, and filters field-ids through it. An id survives only if valid-fields
 * holds a truthy entry for it and, unless the flag is set, that entry's :field/global-queue? is
 * truthy.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_27
    {
        public static void eval()
        {
            clojure.lang.Var fn_var = RT.var("nornerio.integrated-client.design.field-queue", "filter-invalid-field-ids");
            fn_var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{RT.keyword(null, "arglists"), PersistentList.create(new object[] {RT.vector(new object[] {Symbol.intern(null, "valid-fields"), Symbol.intern(null, "single-old-valid?"), Symbol.intern(null, "field-ids")})}), RT.keyword(null, "source-span"), RT.mapUniqueKeys(new object[] {RT.keyword(null, "start-line"), 400, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 408, RT.keyword(null, "end-column"), 25}), RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 400, RT.keyword(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"}));
            fn_var.bindRoot(new FilterInvalidFieldIds());
        }
    }
}

public class FilterInvalidFieldIds : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword GlobalQueueKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var EqualVar;
    internal static Var CountVar;
    internal static Var FilterVar;

    static FilterInvalidFieldIds()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        GlobalQueueKey = Keyword.intern("field", "global-queue?");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        EqualVar = RT.var("clojure.core", "=");
        CountVar = RT.var("clojure.core", "count");
        FilterVar = RT.var("clojure.core", "filter");
    }

    public override object invoke(object valid_fields, object single_old_valid_QMARK_, object field_ids)
    {
        object multi_field_QMARK_;
        // A nil or false single-old-valid? is passed on unchanged as the flag, so every kept id
        // must then be a global-queue field.
        if (((null == single_old_valid_QMARK_) || ((single_old_valid_QMARK_) is bool) && !((bool)(single_old_valid_QMARK_))))
        {
            multi_field_QMARK_ = single_old_valid_QMARK_;
        }
        else
        {
            // Otherwise the flag is true only when field-ids has exactly one element. RT.count of
            // nil is 0, so a nil or empty list gives false, and the filter returns an empty seq.
            bool single_field = 1L == clojure.lang.RT.count(field_ids);
            if (!single_field)
            {
                multi_field_QMARK_ = Magic.Constants.False;
            }
            else
            {
                multi_field_QMARK_ = Magic.Constants.True;
            }
        }
        // Example: valid-fields {1 {:field/global-queue? false}, 2 {:field/global-queue? true}}
        // with single-old-valid? true. Ids [1] keep (1). Ids [1 2 3] keep (2), because 1 is not a
        // global queue and 3 is missing from valid-fields. The result is a lazy seq from
        // clojure.core/filter.
        return ((IFn)(FilterVar.getRawRoot())).invoke(((IObj)(new GlobalQueuePredicate { ValidFields = valid_fields, SingleOldValid = multi_field_QMARK_ })).withMeta(((IPersistentMap)RT.mapUniqueKeys(new object[] { LineKey, 403, ColumnKey, 14, SourceSpanKey, RT.mapUniqueKeys(new object[] { StartLineKey, 403, StartColumnKey, 14, EndLineKey, 407, EndColumnKey, 50 }) }))), field_ids);
    }

    public override bool HasArity(int n)
    {
        if (n == 3) return true;
        return false;
    }
}

/// <summary>
/// Filter predicate over field ids. ValidFields and SingleOldValid are filled in by
/// FilterInvalidFieldIds before the predicate is handed to filter.
/// </summary>
public class GlobalQueuePredicate : AFunction
{
    internal static Keyword GlobalQueueKey;
    internal object ValidFields;
    internal object SingleOldValid;

    static GlobalQueuePredicate()
    {
        GlobalQueueKey = Keyword.intern("field", "global-queue?");
    }

    public override object invoke(object field_id)
    {
        object field = RT.get(this.ValidFields, field_id);
        object result;
        // An id missing from ValidFields, or mapped to false, yields nil and is dropped.
        if (((null == field) || ((field) is bool) && !((bool)(field))))
        {
            result = null;
        }
        else
        {
            // Returns the raw :field/global-queue? value rather than a boolean; filter only looks
            // at its truthiness.
            result = ((null == this.SingleOldValid) || ((this.SingleOldValid) is bool) && !((bool)(this.SingleOldValid))) ? ((object)(((IFn)(GlobalQueueKey)).invoke(field))) : (object)(Magic.Constants.True);
        }
        return result;
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}
