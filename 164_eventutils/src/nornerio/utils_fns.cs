using clojure.lang;

/// <summary>
/// A stored task record as the legacy TaskProgressEvent reads it: :event/type becomes :event/name
/// (its name), every other key stays.
/// </summary>
public class PreEdnData : AFunction {
    internal static Keyword EventTypeKey;
    internal static Keyword EventNameKey;
    internal static Var AssocVar;
    internal static Var DissocVar;
    internal static Var NameVar;

    static PreEdnData() {
        EventTypeKey = Keyword.intern("event", "type");
        EventNameKey = Keyword.intern("event", "name");
        AssocVar = RT.var("clojure.core", "assoc");
        DissocVar = RT.var("clojure.core", "dissoc");
        NameVar = RT.var("clojure.core", "name");
    }

    public override object invoke(object record) {
        object type = RT.get(record, EventTypeKey);
        if (type == null) {
            return record;
        }
        return ((IFn)AssocVar.getRawRoot()).invoke(((IFn)DissocVar.getRawRoot()).invoke(record, EventTypeKey), EventNameKey, ((IFn)NameVar.getRawRoot()).invoke(type));
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// A stored task record as SSE sends it: the :task/* keys move under :event/task, the rest stay; the
/// record's :event/app-name goes under :event/task too, as :task/app-name, and each :addition/* key of its
/// :task/addition as the :task/* key of that name, where a task event's readers take them.
/// </summary>
public class PreSseData : AFunction {
    internal static Keyword EventTaskKey;
    internal static Keyword EventAppNameKey;
    internal static Keyword TaskAppNameKey;
    internal static Keyword TaskAdditionKey;
    internal static Var NamespaceVar;

    static PreSseData() {
        EventTaskKey = Keyword.intern("event", "task");
        EventAppNameKey = Keyword.intern("event", "app-name");
        TaskAppNameKey = Keyword.intern("task", "app-name");
        TaskAdditionKey = Keyword.intern("task", "addition");
        NamespaceVar = RT.var("clojure.core", "namespace");
    }

    public override object invoke(object record) {
        IPersistentMap task = PersistentArrayMap.EMPTY;
        IPersistentMap rest = PersistentArrayMap.EMPTY;
        for (ISeq s = RT.seq(record); s != null; s = s.next()) {
            IMapEntry e = (IMapEntry)s.first();
            if ("task".Equals(((IFn)NamespaceVar.getRawRoot()).invoke(e.key()))) {
                task = task.assoc(e.key(), e.val());
                if (TaskAdditionKey.Equals(e.key())) {
                    for (ISeq a = RT.seq(e.val()); a != null; a = a.next()) {
                        IMapEntry addition = (IMapEntry)a.first();
                        task = task.assoc(Keyword.intern("task", ((Keyword)addition.key()).Name), addition.val());
                    }
                }
            } else {
                rest = rest.assoc(e.key(), e.val());
                if (EventAppNameKey.Equals(e.key())) {
                    task = task.assoc(TaskAppNameKey, e.val());
                }
            }
        }
        return RT.count(task) == 0 ? rest : rest.assoc(EventTaskKey, task);
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
