/*
 * Defines last-queue-field: eval attaches metadata naming the arguments field-history and
 * game-field-map, and binds the var root to a LastQueueFieldFinder. The finder picks the
 * field-history key whose entry has the greatest :last-queue-time, using LastQueueTimeLookup as
 * the key function for max-key. It then returns that key's entry from game-field-map.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_26
    {
        public static void eval()
        {
            clojure.lang.Var fn_var = RT.var("nornerio.integrated-client.design.field-queue", "last-queue-field");
            fn_var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{RT.keyword(null, "arglists"), PersistentList.create(new object[] {RT.vector(new object[] {Symbol.intern(null, "field-history"), Symbol.intern(null, "game-field-map")})}), RT.keyword(null, "source-span"), RT.mapUniqueKeys(new object[] {RT.keyword(null, "start-line"), 393, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 398, RT.keyword(null, "end-column"), 33}), RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 393, RT.keyword(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"}));
            fn_var.bindRoot(new LastQueueFieldFinder());
        }
    }
}

public class LastQueueFieldFinder : AFunction
{
    internal static Keyword LastQueueTimeKey;
    internal static Var MaxKeyVar;
    internal static Var KeysVar;
    internal static Var ApplyVar;
    internal static Var SeqVar;

    static LastQueueFieldFinder()
    {
        LastQueueTimeKey = Keyword.intern(null, "last-queue-time");
        MaxKeyVar = RT.var("clojure.core", "max-key");
        KeysVar = RT.var("clojure.core", "keys");
        ApplyVar = RT.var("clojure.core", "apply");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object field_history, object game_field_map)
    {
        object result;
        // seq is nil for both nil and an empty map, so an empty history returns nil without
        // calling max-key, which needs at least one item.
        if (((IFn)(SeqVar.getRawRoot())).invoke(field_history) == null)
        {
            result = null;
        }
        else
        {
            LastQueueTimeLookup time_lookup = new LastQueueTimeLookup { TimeMap = field_history };
            // Example: history {a {:last-queue-time 5}, b {:last-queue-time 9}} picks b and
            // returns (get game-field-map b), or nil if the map lacks b. With two or more keys,
            // every entry needs a numeric :last-queue-time, because max-key compares them as
            // numbers.
            result = RT.get(game_field_map, ((IFn)(ApplyVar.getRawRoot())).invoke(MaxKeyVar.getRawRoot(), time_lookup, ((IFn)(KeysVar.getRawRoot())).invoke(field_history)));
        }
        return result;
    }

    public override bool HasArity(int n)
    {
        if (n == 2) return true;
        return false;
    }
}

/// <summary>
/// Key function for max-key. It maps a history key to the :last-queue-time of that key's entry in
/// TimeMap, giving nil when the entry or the time is absent. TimeMap is set through the object
/// initializer before use.
/// </summary>
public class LastQueueTimeLookup : AFunction
{
    internal static Keyword LastQueueTimeKey;
    internal object TimeMap;

    static LastQueueTimeLookup()
    {
        LastQueueTimeKey = Keyword.intern(null, "last-queue-time");
    }

    public override object invoke(object field_key)
    {
        return ((IFn)(LastQueueTimeKey)).invoke(RT.get(this.TimeMap, field_key));
    }

    public override bool HasArity(int n)
    {
        if (n == 1) return true;
        return false;
    }
}
