/*
 * Tracks running tasks for a three-argument event handler. It reads the :tasks map through the
 * context's :get-state function and builds an updated map. It returns its effects as data: a :call
 * of :set-state carrying the new map and, on a clock tick, a :task-expired publish. Nothing is
 * mutated in place, and a null result means no effect.
 */
using clojure.lang;

/// <summary>
/// Watches running tasks (state :tasks, keyed "app-name/prop-id"): a :task-progress record of an
/// unfinished task is kept, of a finished one dropped; a :clock record drops the tasks whose
/// :task/expired-at is not after its :posix and publishes them on :task-expired.
/// </summary>
public class TaskExpireProcess : AFunction {
    internal static Keyword GetStateKey;
    internal static Keyword TasksKey;
    internal static Keyword ClockKey;
    internal static Keyword TaskProgressKey;
    internal static Keyword PosixKey;
    internal static Keyword AppNameKey;
    internal static Keyword PropIdKey;
    internal static Keyword FinishedKey;
    internal static Keyword TargetKey;
    internal static Keyword ExpiredAtKey;
    internal static Keyword EventTypeKey;

    static TaskExpireProcess() {
        GetStateKey = Keyword.intern(null, "get-state");
        TasksKey = Keyword.intern(null, "tasks");
        ClockKey = Keyword.intern(null, "clock");
        TaskProgressKey = Keyword.intern(null, "task-progress");
        PosixKey = Keyword.intern(null, "posix");
        AppNameKey = Keyword.intern("event", "app-name");
        PropIdKey = Keyword.intern("task", "prop-id");
        FinishedKey = Keyword.intern("task", "finished");
        TargetKey = Keyword.intern("task", "target");
        ExpiredAtKey = Keyword.intern("task", "expired-at");
        EventTypeKey = Keyword.intern("event", "type");
    }

    public override object invoke(object context, object topic, object record) {
        // If the context has no :get-state, the invoke on null throws; a null :tasks value starts
        // from an empty map.
        IPersistentMap tasks = (IPersistentMap)((IFn)RT.get(context, GetStateKey)).invoke(TasksKey) ?? PersistentArrayMap.EMPTY;
        if (Util.equiv(topic, TaskProgressKey)) {
            // Key example: app-name "quest" and prop-id 42 give "quest/42". A missing value
            // concatenates as empty, giving "/42".
            string key = RT.get(record, AppNameKey) + "/" + RT.get(record, PropIdKey);
            tasks = Numbers.lt(RT.get(record, FinishedKey), RT.get(record, TargetKey)) ? tasks.assoc(key, record) : tasks.without(key);
            return RT.mapUniqueKeys(Keyword.intern(null, "call"), RT.vector(RT.vector(Keyword.intern(null, "set-state"), RT.vector(RT.vector(TasksKey, tasks)))));
        }
        if (Util.equiv(topic, ClockKey)) {
            IPersistentVector expired = PersistentVector.EMPTY;
            // The seq is taken from the map as it was before the loop, so rebinding tasks to
            // smaller maps inside the loop does not disturb the walk.
            for (ISeq s = RT.seq(tasks); s != null; s = s.next()) {
                IMapEntry e = (IMapEntry)s.first();
                // Expires when posix >= expired-at: with expired-at 1000, posix 1000 expires the
                // task and posix 999 keeps it. A task without :task/expired-at never expires here.
                if (RT.get(e.val(), ExpiredAtKey) != null && !Numbers.lt(RT.get(record, PosixKey), RT.get(e.val(), ExpiredAtKey))) {
                    expired = expired.cons(RT.assoc(e.val(), EventTypeKey, Keyword.intern("task", "expired")));
                    tasks = tasks.without(e.key());
                }
            }
            // A tick that expires nothing returns null and writes no state.
            return RT.count(expired) == 0 ? null : RT.mapUniqueKeys(
                Keyword.intern(null, "call"), RT.vector(RT.vector(Keyword.intern(null, "set-state"), RT.vector(RT.vector(TasksKey, tasks)))),
                Keyword.intern(null, "publish"), RT.vector(RT.vector(Keyword.intern(null, "task-expired"), expired)));
        }
        return null;
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
