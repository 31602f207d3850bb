/*
 * Holds the helpers the task processors share. has-keys builds key-presence predicates for specs,
 * check-record validates a record or throws, and day-of turns epoch milliseconds into a local date
 * string. new-task builds a fresh task map and advance-task steps the stored one. task-effect
 * wraps either into an effect whose :set-state call stores the task under its username, where
 * advance-task later finds it through the context's :get-state function.
 */
using clojure.lang;

/// <summary>
/// Spec predicate: a map holding every key of keys.
/// </summary>
public class KeysPredicate : AFunction {
    /// <summary>
    /// Set only by HasKeys at construction. Any seqable value works, and nil keys let every map
    /// pass.
    /// </summary>
    internal object keys;

    public override object invoke(object m) {
        // Anything that is not a persistent map, nil included, fails at once.
        if (!(m is IPersistentMap)) {
            return false;
        }
        // Stops at the first absent key. With keys [:a :b], {:a 1} fails on :b, while {:a nil :b
        // 2} passes, since only presence is checked, not the value.
        for (ISeq s = RT.seq(keys); s != null; s = s.next()) {
            if (!((IPersistentMap)m).containsKey(s.first())) {
                return false;
            }
        }
        return true;
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
public class HasKeys : AFunction {
    public override object invoke(object keys) {
        // Each call gives a new predicate holding the keys it was given, so nothing is shared
        // between predicates.
        return new KeysPredicate() { keys = keys };
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Gives record when spec accepts it; throws ex-info "bad record" {:error :bad-record :record
/// :explain-str} otherwise, which the app's record handler hands to its :ex-handler.
/// </summary>
public class CheckRecord : AFunction {
    internal static Keyword ErrorKey;
    internal static Keyword BadRecordKey;
    internal static Keyword RecordKey;
    internal static Keyword ExplainStrKey;
    internal static Var IsValidVar;
    internal static Var ExplainStrVar;
    internal static Var ExInfoVar;

    static CheckRecord() {
        ErrorKey = Keyword.intern(null, "error");
        BadRecordKey = Keyword.intern(null, "bad-record");
        RecordKey = Keyword.intern(null, "record");
        ExplainStrKey = Keyword.intern(null, "explain-str");
        IsValidVar = RT.var("clojure.spec.alpha", "valid?");
        ExplainStrVar = RT.var("clojure.spec.alpha", "explain-str");
        ExInfoVar = RT.var("clojure.core", "ex-info");
    }

    public override object invoke(object spec, object record) {
        // spec can be anything valid? accepts, such as a registered keyword like the ::config
        // specs.
        if (!RT.booleanCast(((IFn)IsValidVar.getRawRoot()).invoke(spec, record))) {
            // explain-str runs only on failure. The thrown ExceptionInfo carries the error kind,
            // the rejected record and the explanation text for whoever catches it.
            throw (System.Exception)((IFn)ExInfoVar.getRawRoot()).invoke("bad record", RT.mapUniqueKeys(ErrorKey, BadRecordKey, RecordKey, record, ExplainStrKey, ((IFn)ExplainStrVar.getRawRoot()).invoke(spec, record)));
        }
        // The same record object comes back, so the call can sit in a pipeline.
        return record;
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
/// <summary>
/// The local calendar day, "yyyy-MM-dd", of a time in milliseconds since the Unix epoch.
/// </summary>
public class DayOf : AFunction {
    public override object invoke(object ms) {
        // Uses the host's local time zone, so the day depends on the machine: 0 ms is 1970-01-01
        // in UTC but 1969-12-31 at UTC-5. longCast accepts any numeric type.
        return System.DateTimeOffset.FromUnixTimeMilliseconds(RT.longCast(ms)).ToLocalTime().ToString("yyyy-MM-dd");
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// A new task record for the prop of record (:username :prop-id :prop-name), from the task app's
/// config: target steps, none finished, expiring :valid-time ms after the context's :now.
/// </summary>
public class NewTask : AFunction {
    internal static Keyword NowKey;
    internal static Keyword AppNameKey;
    internal static Keyword UsernameKey;
    internal static Keyword PropIdKey;
    internal static Keyword PropNameKey;
    internal static Keyword SeedIdKey;
    internal static Keyword TaskCategoryKey;
    internal static Keyword ValidTimeKey;
    internal static Keyword GamesKey;
    internal static Keyword RewardSeedIdsKey;
    internal static Keyword RewardNamesKey;
    internal static Keyword ExpiredRewardSeedIdsKey;
    internal static Keyword ExpiredRewardNamesKey;
    internal static Keyword AdditionKey;
    internal static Var VecVar;

    static NewTask() {
        NowKey = Keyword.intern(null, "now");
        AppNameKey = Keyword.intern(null, "app-name");
        UsernameKey = Keyword.intern(null, "username");
        PropIdKey = Keyword.intern(null, "prop-id");
        PropNameKey = Keyword.intern(null, "prop-name");
        SeedIdKey = Keyword.intern(null, "seed-id");
        TaskCategoryKey = Keyword.intern(null, "task-category");
        ValidTimeKey = Keyword.intern(null, "valid-time");
        GamesKey = Keyword.intern(null, "games");
        RewardSeedIdsKey = Keyword.intern(null, "reward-seed-ids");
        RewardNamesKey = Keyword.intern(null, "reward-names");
        ExpiredRewardSeedIdsKey = Keyword.intern(null, "expired-reward-seed-ids");
        ExpiredRewardNamesKey = Keyword.intern(null, "expired-reward-names");
        AdditionKey = Keyword.intern(null, "addition");
        VecVar = RT.var("clojure.core", "vec");
    }

    public override object invoke(object config, object context, object record, object target) {
        // vec turns each configured collection into a vector, and a missing key gives nil and so
        // an empty vector.
        IFn vec = (IFn)VecVar.getRawRoot();
        object now = RT.get(context, NowKey);
        // Worked example: now 1000 and :valid-time 60000 give :task/start-at 1000 and
        // :task/expired-at 61000. :task/finished always starts at 0, and :task/target is whatever
        // count the caller passed.
        return RT.map(
            Keyword.intern("event", "type"), Keyword.intern(null, "task-progress"),
            Keyword.intern("event", "username"), RT.get(record, UsernameKey),
            Keyword.intern("event", "app-name"), RT.get(config, AppNameKey),
            Keyword.intern("task", "prop-id"), RT.get(record, PropIdKey),
            Keyword.intern("task", "prop-name"), RT.get(record, PropNameKey),
            Keyword.intern("task", "seed-id"), RT.get(config, SeedIdKey),
            Keyword.intern("task", "category"), RT.get(config, TaskCategoryKey),
            Keyword.intern("task", "target"), target,
            Keyword.intern("task", "finished"), 0L,
            Keyword.intern("task", "start-at"), now,
            Keyword.intern("task", "expired-at"), Numbers.add(now, RT.get(config, ValidTimeKey)),
            Keyword.intern("task", "games"), vec.invoke(RT.get(config, GamesKey)),
            Keyword.intern("task", "reward-seed-ids"), vec.invoke(RT.get(config, RewardSeedIdsKey)),
            Keyword.intern("task", "reward-names"), vec.invoke(RT.get(config, RewardNamesKey)),
            Keyword.intern("task", "expired-reward-seed-ids"), vec.invoke(RT.get(config, ExpiredRewardSeedIdsKey)),
            Keyword.intern("task", "expired-reward-names"), vec.invoke(RT.get(config, ExpiredRewardNamesKey)),
            Keyword.intern("task", "addition"), RT.get(config, AdditionKey));
    }

    public override bool HasArity(int arity) {
        return arity == 4;
    }
}
/// <summary>
/// The username's running task one step further, or nil when it has none, it is finished, or at is
/// not before its expiry.
/// </summary>
public class AdvanceTask : AFunction {
    internal static Keyword GetStateKey;
    internal static Keyword FinishedKey;
    internal static Keyword TargetKey;
    internal static Keyword ExpiredAtKey;
    internal static Var AssocVar;

    static AdvanceTask() {
        GetStateKey = Keyword.intern(null, "get-state");
        FinishedKey = Keyword.intern("task", "finished");
        TargetKey = Keyword.intern("task", "target");
        ExpiredAtKey = Keyword.intern("task", "expired-at");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public override object invoke(object context, object username, object at) {
        // The context's :get-state must be a function of the username that returns the stored task
        // or nil.
        object task = ((IFn)RT.get(context, GetStateKey)).invoke(username);
        // A task already at its target stops here. Finished 3 of target 3 gives nil, so a
        // completed task is never pushed past its target.
        if (task == null || !Numbers.lt(RT.get(task, FinishedKey), RT.get(task, TargetKey))) {
            return null;
        }
        // Expiry is exclusive: with :task/expired-at 61000, an at of 60999 still counts and 61000
        // gives nil. A nil at skips this check.
        if (at != null && !Numbers.lt(at, RT.get(task, ExpiredAtKey))) {
            return null;
        }
        // assoc gives a new map with finished one higher, so 2 becomes 3. The stored task is
        // unchanged until the effect's set-state call is applied.
        return ((IFn)AssocVar.getRawRoot()).invoke(task, FinishedKey, Numbers.inc(RT.get(task, FinishedKey)));
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
/// <summary>
/// The effect of a task change: the task set as its user's state, and published on :task-progress.
/// </summary>
public class TaskEffect : AFunction {
    public override object invoke(object task) {
        // The shape is fixed. :call holds one entry, [:set-state [[username task]]], whose
        // argument slot is a vector of argument vectors, here only [username task]. :publish holds
        // [[:task-progress [task]]], a topic with a vector of records.
        return RT.mapUniqueKeys(
            Keyword.intern(null, "call"), RT.vector(RT.vector(Keyword.intern(null, "set-state"), RT.vector(RT.vector(RT.get(task, Keyword.intern("event", "username")), task)))),
            Keyword.intern(null, "publish"), RT.vector(RT.vector(Keyword.intern(null, "task-progress"), RT.vector(task))));
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
