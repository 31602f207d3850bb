using clojure.lang;

/// <summary>
/// Keeps each user's task records, read by the query routes: a :task-progress record replaces the
/// user's record of the same app and prop, or is added. A record without :event/username,
/// :event/app-name or :task/prop-id is refused (ex-info through the app's :ex-handler).
/// </summary>
public class TaskProgressStateProcess : AFunction {
    internal static Keyword GetStateKey;
    internal static Keyword UsernameKey;
    internal static Keyword AppNameKey;
    internal static Keyword PropIdKey;
    internal static Keyword RecordSpecKey;
    internal static Var CheckRecordVar;

    static TaskProgressStateProcess() {
        GetStateKey = Keyword.intern(null, "get-state");
        UsernameKey = Keyword.intern("event", "username");
        AppNameKey = Keyword.intern("event", "app-name");
        PropIdKey = Keyword.intern("task", "prop-id");
        RecordSpecKey = Keyword.intern("nornerio.event.processor.task-progress-state", "record");
        CheckRecordVar = RT.var("nornerio.event.processor.core", "check-record");
    }

    public override object invoke(object context, object topic, object record) {
        ((IFn)CheckRecordVar.getRawRoot()).invoke(RecordSpecKey, record);
        object username = RT.get(record, UsernameKey);
        IPersistentVector tasks = PersistentVector.EMPTY;
        bool replaced = false;
        for (ISeq s = RT.seq(((IFn)RT.get(context, GetStateKey)).invoke(username)); s != null; s = s.next()) {
            object task = s.first();
            bool same = Util.equiv(RT.get(task, AppNameKey), RT.get(record, AppNameKey)) && Util.equiv(RT.get(task, PropIdKey), RT.get(record, PropIdKey));
            tasks = tasks.cons(same ? record : task);
            replaced |= same;
        }
        if (!replaced) {
            tasks = tasks.cons(record);
        }
        return RT.mapUniqueKeys(Keyword.intern(null, "call"), RT.vector(RT.vector(Keyword.intern(null, "set-state"), RT.vector(RT.vector(username, tasks)))));
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
