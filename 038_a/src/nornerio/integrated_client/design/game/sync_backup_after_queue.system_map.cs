/*
 * Supplies two Clojure-runtime event handlers and the system map that wires them in, deciding when
 * a running sync should stop after queue and auth updates. CheckQueueStatusFunction returns the
 * stop-timer-effects value only when a sync result is present, a last queue op is recorded and the
 * in-game queue's :field/ids is empty; it appends a data-sync request when the recorded ids differ
 * from the queue's. AuthUpdateFunction returns that same value when a previous username exists and
 * differs from the new one. The expr_7 and expr_8 eval methods bind these handlers to vars. The
 * expr_9 eval then reads those vars through getRawRoot, so it must run after them, or the system
 * map captures whatever the vars held at that moment.
 */
using clojure.lang;

/// <summary>
/// Handler of (state, result) that returns null or an effects value built from the
/// stop-timer-effects var.
/// </summary>
public class CheckQueueStatusFunction : AFunction {
    /// <summary>
    /// Keywords are interned once and then compared by identity, so map lookups match keys written
    /// as :design/last-queue-op, :in-game-queue and so on.
    /// </summary>
    internal static Keyword LastQueueOpKey;
    internal static Keyword FieldIdsKey;
    internal static Keyword InGamesOpIdKey;
    internal static Keyword InGameQueueKey;
    internal static Keyword SyncResultKey;
    internal static Keyword DataSyncKey;
    internal static Keyword OpIdKey;
    /// <summary>
    /// Vars are resolved once in the static constructor but dereferenced on every call. A new root
    /// bound later is picked up on the next invoke, while thread-local bindings are ignored by
    /// getRawRoot.
    /// </summary>
    internal static Var StopTimerEffectsVar;
    internal static Var SeqPredicateVar;
    internal static Var UpdateVar;
    internal static Var ConjVar;
    internal static Var SeqVar;
    internal static Var EmptyPredicateVar;
    internal static Var NotEqualVar;

    static CheckQueueStatusFunction() {
        LastQueueOpKey = Keyword.intern("design", "last-queue-op");
        FieldIdsKey = Keyword.intern("field", "ids");
        InGamesOpIdKey = Keyword.intern("op-id", "in-games");
        // A null namespace produces an unqualified keyword, so the state map must use plain
        // :in-game-queue rather than a namespaced key.
        InGameQueueKey = Keyword.intern((string)null, "in-game-queue");
        SyncResultKey = Keyword.intern((string)null, "sync-result");
        DataSyncKey = Keyword.intern((string)null, "data-sync");
        OpIdKey = Keyword.intern((string)null, "op-id");
        StopTimerEffectsVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "stop-timer-effects");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        UpdateVar = RT.var("clojure.core", "update");
        ConjVar = RT.var("clojure.core", "conj");
        SeqVar = RT.var("clojure.core", "seq");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public CheckQueueStatusFunction() {
    }

    /// <summary>
    /// The result is null unless sync-result is truthy, last-queue-op is truthy and the queue's
    /// :field/ids is empty (nil or an empty collection).
    /// </summary>
    public override object invoke(object stateArg, object resultArg) {
        object state = stateArg;
        object isStateSeq = ((IFn)CheckQueueStatusFunction.SeqPredicateVar.getRawRoot()).invoke(state);
        // A seq argument, such as a list of alternating keys and values, is turned into a hash map
        // so the key lookups below also work on it. For example, (:in-game-queue q) becomes
        // {:in-game-queue q}; any other value is used as is.
        object stateMap = (isStateSeq is bool ? (bool)isStateSeq : isStateSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)CheckQueueStatusFunction.SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state;
        object inGameQueue = RT.get(stateMap, (object)CheckQueueStatusFunction.InGameQueueKey);
        object lastQueueOp = RT.get(stateMap, (object)CheckQueueStatusFunction.LastQueueOpKey);
        object result = resultArg;
        // The second argument gets the same seq-to-map treatment as the state.
        object isResultSeq = ((IFn)CheckQueueStatusFunction.SeqPredicateVar.getRawRoot()).invoke(result);
        object resultMap = (isResultSeq is bool ? (bool)isResultSeq : isResultSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)CheckQueueStatusFunction.SeqVar.getRawRoot()).invoke((object)(ISeq)result)) : result;
        object syncResult = RT.get(resultMap, (object)CheckQueueStatusFunction.SyncResultKey);
        object syncResultValue = syncResult;
        object syncResultTest = syncResultValue;
        object shouldCheck;
        // The test keeps Clojure truthiness: only false and nil fail. A falsy sync-result becomes
        // shouldCheck unchanged, which makes the method return null.
        if (!(syncResultValue is bool ? (bool)syncResultTest : syncResultTest != null)) {
            shouldCheck = syncResultValue;
        }
        else {
            object lastOp = lastQueueOp;
            object lastOpTest = lastOp;
            // This is the and-chain's second step. With a last op present, shouldCheck becomes the
            // result of empty? on the queue's ids; with no last op, the falsy last op itself is
            // kept.
            shouldCheck = (lastOp is bool ? (bool)lastOpTest : lastOpTest != null) ? (object)((IFn)CheckQueueStatusFunction.EmptyPredicateVar.getRawRoot()).invoke((object)((IFn)(object)CheckQueueStatusFunction.FieldIdsKey).invoke(inGameQueue)) : lastOp;
        }
        object effects;
        if (!(shouldCheck is bool ? (bool)shouldCheck : shouldCheck != null)) {
            effects = null;
        }
        else {
            // This effects value is returned as is whenever the id lists match.
            object stopEffects = CheckQueueStatusFunction.StopTimerEffectsVar.getRawRoot();
            // At this point the queue ids are already known to be empty, so this is true whenever
            // the last op recorded ids. For example, [3 7] against [] gives true, and nil against
            // nil gives false.
            object idsChanged = ((IFn)CheckQueueStatusFunction.NotEqualVar.getRawRoot()).invoke((object)((IFn)(object)CheckQueueStatusFunction.FieldIdsKey).invoke(lastQueueOp), (object)((IFn)(object)CheckQueueStatusFunction.FieldIdsKey).invoke(inGameQueue));
            // update with conj adds {:op-id :op-id/in-games} to the :data-sync entry. If
            // stop-effects has no :data-sync, conj on nil creates a one-element list.
            effects = (idsChanged is bool ? (bool)idsChanged : idsChanged != null) ? (object)((IFn)CheckQueueStatusFunction.UpdateVar.getRawRoot()).invoke(stopEffects, (object)CheckQueueStatusFunction.DataSyncKey, CheckQueueStatusFunction.ConjVar.getRawRoot(), (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[2] { CheckQueueStatusFunction.OpIdKey, CheckQueueStatusFunction.InGamesOpIdKey })) : stopEffects;
        }
        return effects;
    }

    /// <summary>
    /// The handler accepts exactly two arguments; every other count is reported as unsupported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class sync_backup_after_queue_expr_7 {

        /// <summary>
        /// Installs the handler as the root of check-queue-status, then attaches metadata whose
        /// arglists show the two destructured maps, along with the source-location entries.
        /// </summary>
        public static void eval() {
            Var definedVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "check-queue-status");
            // Binding the root before the metadata is set means the var can be called even if
            // setMeta fails.
            definedVar.bindRoot((object)new CheckQueueStatusFunction());
            definedVar.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[10]
            {
              Keyword.intern((string) null, "arglists"), PersistentList.create((System.Collections.IList)(object) new object[1]{(object) (APersistentVector) (object) RT.vector(new object[2]
             {
              (object) (APersistentMap) (object) RT.mapUniqueKeys(new object[2]
              {
                Keyword.intern((string) null, "keys"),
                (object) (APersistentVector) (object) RT.vector(new object[2]
                {
                  (object) Symbol.intern((string) null, "in-game-queue"),
                  (object) Symbol.intern("design", "last-queue-op")
                })
              }),
              (object) (APersistentMap) (object) RT.mapUniqueKeys(new object[2]
              {
                Keyword.intern((string) null, "keys"),
                (object) (APersistentVector) (object) RT.vector(new object[1]
                {
                  (object) Symbol.intern((string) null, "sync-result")
                })
              })
             })}), Keyword.intern((string) null, "source-span"),
              (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[8]
              {
                Keyword.intern((string) null, "start-line"),
                (object) 41,
                Keyword.intern((string) null, "start-column"),
                (object) 2,
                Keyword.intern((string) null, "end-line"),
                (object) 47,
                Keyword.intern((string) null, "end-column"),
                (object) 59
              }),
              Keyword.intern((string) null, "column"),
              (object) 2,
              Keyword.intern((string) null, "line"),
              (object) 41,
              Keyword.intern((string) null, "file"),
              (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"
            }));
        }
    }
}

/// <summary>
/// Handler of (_, auth) that returns the stop-timer-effects value when the username changes, and
/// null otherwise.
/// </summary>
public class AuthUpdateFunction : AFunction {
    internal static Keyword OldUsernameKey;
    internal static Keyword UsernameKey;
    internal static Var StopTimerEffectsVar;
    internal static Var SeqPredicateVar;
    internal static Var SomePredicateVar;
    internal static Var SeqVar;
    internal static Var NotEqualVar;

    static AuthUpdateFunction() {
        OldUsernameKey = Keyword.intern((string)null, "old-username");
        UsernameKey = Keyword.intern((string)null, "username");
        StopTimerEffectsVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "stop-timer-effects");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SomePredicateVar = RT.var("clojure.core", "some?");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public AuthUpdateFunction() {
    }

    /// <summary>
    /// The first argument is never read; only the auth map matters.
    /// </summary>
    public override object invoke(object ignored, object authArg) {
        object auth = authArg;
        // A seq auth argument is turned into a map here, as in CheckQueueStatusFunction.
        object isAuthSeq = ((IFn)AuthUpdateFunction.SeqPredicateVar.getRawRoot()).invoke(auth);
        object authMap = (isAuthSeq is bool ? (bool)isAuthSeq : isAuthSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)AuthUpdateFunction.SeqVar.getRawRoot()).invoke((object)(ISeq)auth)) : auth;
        object oldUsername = RT.get(authMap, (object)AuthUpdateFunction.OldUsernameKey);
        object username = RT.get(authMap, (object)AuthUpdateFunction.UsernameKey);
        // some? rejects only nil, so an old-username of false still counts as present and goes on
        // to the comparison.
        object hasOldUsernameResult = ((IFn)AuthUpdateFunction.SomePredicateVar.getRawRoot()).invoke(oldUsername);
        bool hasOldUsername = hasOldUsernameResult is bool ? (bool)hasOldUsernameResult : hasOldUsernameResult != null;
        bool usernameChanged = false;
        // Without a previous username, usernameChanged stays false. A first login with a nil
        // old-username therefore returns null whatever the new username is.
        if (hasOldUsername == true) {
            object notEqualResult = ((IFn)AuthUpdateFunction.NotEqualVar.getRawRoot()).invoke(oldUsername, username);
            usernameChanged = notEqualResult is bool ? (bool)notEqualResult : notEqualResult != null;
        }

        // For example, old "a" with new "b" returns the stop effects, while old "a" with new "a"
        // returns null.
        return usernameChanged ? AuthUpdateFunction.StopTimerEffectsVar.getRawRoot() : null;
    }

    /// <summary>
    /// Only a two-argument call is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class sync_backup_after_queue_expr_8 {

        /// <summary>
        /// Installs AuthUpdateFunction as on-auth-update with arglists, a doc string about token
        /// updates where the user may change, and source-location metadata.
        /// </summary>
        public static void eval() {
            Var definedVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "on-auth-update");
            definedVar.bindRoot((object)new AuthUpdateFunction());
            definedVar.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[12]
            {
              Keyword.intern((string) null, "arglists"), PersistentList.create((System.Collections.IList)(object) new object[1]{(object) (APersistentVector) (object) RT.vector(new object[2]
             {
              (object) Symbol.intern((string) null, "_"),
              (object) (APersistentMap) (object) RT.mapUniqueKeys(new object[2]
              {
                Keyword.intern((string) null, "keys"),
                (object) (APersistentVector) (object) RT.vector(new object[2]
                {
                  (object) Symbol.intern((string) null, "old-username"),
                  (object) Symbol.intern((string) null, "username")
                })
              })
             })}), Keyword.intern((string) null, "doc"),
              (object)"对应C#域每次更新token的时机。用户有可能发生变化。",
              Keyword.intern((string) null, "source-span"),
              (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[8]
              {
                Keyword.intern((string) null, "start-line"),
                (object) 49,
                Keyword.intern((string) null, "start-column"),
                (object) 2,
                Keyword.intern((string) null, "end-line"),
                (object) 54,
                Keyword.intern((string) null, "end-column"),
                (object) 25
              }),
              Keyword.intern((string) null, "column"),
              (object) 2,
              Keyword.intern((string) null, "line"),
              (object) 49,
              Keyword.intern((string) null, "file"),
              (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"
            }));
        }
    }
}

/// <summary>
/// Two-argument function that reads :loop-sync-queue/from-effect out of the db-kv dependency; the
/// second argument is not used.
/// </summary>
public class FromEffectDependency : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword FromEffectKey;

    static FromEffectDependency() {
        DbKvKey = Keyword.intern((string)null, "db-kv");
        FromEffectKey = Keyword.intern("loop-sync-queue", "from-effect");
    }

    public FromEffectDependency() {
    }

    public override object invoke(object dependencies, object context) {
        // The dependencies argument is looked up directly, without the seq-to-map conversion the
        // other functions apply.
        object dbKv = RT.get(dependencies, (object)FromEffectDependency.DbKvKey);

        // db-kv is called as a function with the key, so it must be callable. A persistent map
        // works here and returns its value for that key.
        return ((IFn)dbKv).invoke((object)FromEffectDependency.FromEffectKey);
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// One-argument function that returns the current db-kv as a one-element vector; it serves as the
/// second argument to cache-wrapper in the system map.
/// </summary>
public class DbKvDependencies : AFunction {
    internal static Keyword DbKvKey;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;

    static DbKvDependencies() {
        DbKvKey = Keyword.intern((string)null, "db-kv");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public DbKvDependencies() {
    }

    public override APersistentVector invokeTyped(object dependenciesArg) {
        object dependencies = dependenciesArg;
        object isSeq = ((IFn)DbKvDependencies.SeqPredicateVar.getRawRoot()).invoke(dependencies);
        // A seq of alternating keys and values is turned into a map before the lookup.
        object dependenciesMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)DbKvDependencies.SeqVar.getRawRoot()).invoke((object)(ISeq)dependencies)) : dependencies;
        object dbKv = RT.get(dependenciesMap, (object)DbKvDependencies.DbKvKey);

        // A missing :db-kv gives the vector [nil] rather than an empty vector.
        return (APersistentVector)(object)RT.vector(new object[1] { dbKv });
    }

    /// <summary>
    /// The untyped entry point delegates to invokeTyped, so both entry points return the same
    /// vector.
    /// </summary>
    public override object invoke(object dependenciesArg) {
        return (object)this.invokeTyped(dependenciesArg);
    }

    /// <summary>
    /// The function takes exactly one argument, the dependencies map.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

namespace nornerio.integrated_client.design.game {
    public static class sync_backup_after_queue_expr_9 {

        /// <summary>
        /// Builds the module's system map from two entries: the derived :design/last-queue-op and
        /// the :event-fns table. It then attaches a doc string and source-location metadata.
        /// </summary>
        public static void eval() {
            Var definedVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "system-map");
            // For :design/last-queue-op, FromEffectDependency is wrapped in fun-wrapper, then in
            // trace-wrapper with a null second argument, and finally in cache-wrapper together
            // with the DbKvDependencies function.
            definedVar.bindRoot((object)(APersistentMap)(object)RT.mapUniqueKeys(new object[4]
            {
              Keyword.intern("design", "last-queue-op"),
              (object) ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke((object) ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke((object) ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke((object) new FromEffectDependency()), (object) null),
              (object) new DbKvDependencies()), Keyword.intern((string) null, "event-fns"),
              (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[12]
              {
                Keyword.intern("op-id", "start-multi-queue"),
                (object) RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "start-loop-sync").getRawRoot(), Keyword.intern("op-id", "cancel-multi-queue"),
                (object) RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "stop-loop-sync").getRawRoot(), Keyword.intern("op-id", "register-game-events"),
                (object) RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "check-stop-sync").getRawRoot(), Keyword.intern("op-id", "queue-status"),
                (object) RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "check-queue-status").getRawRoot(), Keyword.intern("event-id", "trigger-loop-sync"),
                (object) RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "trigger-loop-sync").getRawRoot(), Keyword.intern("event-id", "auth-update"),
                (object) RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "on-auth-update").getRawRoot()
              })
            }));
            // The doc string lists the external dependencies db-kv, f-real-time, in-game-queue and
            // design/in-game-hyperlink, which the system map expects to be supplied elsewhere.
            definedVar.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[10]
            {
              Keyword.intern((string) null, "doc"),
              (object) "发起全局排队请求后，先同步排队状态：\n  * 若排队状态变空，则同步牌局状态\n      * 若在牌局中状态，则等同于接收到SSE的:queue-succ消息，传送游戏\n      * 若不在牌局中，则视为别的客户端或服务器取消了排队，不做特殊处理，不自动重发排队。\n  * 若排队状态与本地记录的数据不同，则视为别的客户端或服务器更新了排队策略，不做特殊处理。\n  外部依赖：db-kv、f-real-time、in-game-queue、design/in-game-hyperlink",
              Keyword.intern((string) null, "source-span"),
              (object)(APersistentMap)(object)RT.mapUniqueKeys(new object[8]
              {
                Keyword.intern((string) null, "start-line"),
                (object) 56,
                Keyword.intern((string) null, "start-column"),
                (object) 2,
                Keyword.intern((string) null, "end-line"),
                (object) 70,
                Keyword.intern((string) null, "end-column"),
                (object) 61
              }),
              Keyword.intern((string) null, "column"),
              (object) 2,
              Keyword.intern((string) null, "line"),
              (object) 56,
              Keyword.intern((string) null, "file"),
              (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"
            }));
        }
    }
}
