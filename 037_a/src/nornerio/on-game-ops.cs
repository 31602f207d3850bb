/// <summary>
/// Handler for game-move results. On success it records the operations, and on a :game-not-exist
/// failure it records an invalid-op entry.
/// </summary>
public class OnGameOpsFn : global::clojure.lang.AFunction {
  /// <summary>
  /// OpsFromKey and OperationsKey form the nested path read from sync-data. The op ids
  /// :op-id/game-ops and :invalid-op/game-ops differ only in namespace.
  /// </summary>
  internal static global::clojure.lang.Keyword GameIdKey;
  internal static global::clojure.lang.Keyword SyncDataKey;
  internal static global::clojure.lang.Keyword FromEffectKey;
  internal static global::clojure.lang.Keyword OpsFromKey;
  internal static global::clojure.lang.Keyword GameOpsOpKey;
  internal static global::clojure.lang.Keyword SyncResultKey;
  internal static global::clojure.lang.Keyword ReasonKey;
  internal static global::clojure.lang.Keyword OperationsKey;
  internal static global::clojure.lang.Keyword GameNotExistKey;
  internal static global::clojure.lang.Keyword InvalidGameOpsKey;
  /// <summary>
  /// Vars are resolved once, but their roots are read at each call through getRawRoot. A later
  /// rebinding of update-effect therefore takes effect here too.
  /// </summary>
  internal static global::clojure.lang.Var EqualsVar;
  internal static global::clojure.lang.Var UpdateEffectVar;
  internal static global::clojure.lang.Var SeqPredicateVar;
  internal static global::clojure.lang.Var GetInVar;
  internal static global::clojure.lang.Var SeqVar;
  /// <summary>
  /// Static initialisation completes before invoke runs, so no field is read while still null.
  /// </summary>
  static OnGameOpsFn() {
    GameIdKey = global::clojure.lang.Keyword.intern((string) null, "game-id");
    SyncDataKey = global::clojure.lang.Keyword.intern((string) null, "sync-data");
    FromEffectKey = global::clojure.lang.Keyword.intern((string) null, "from-effect");
    OpsFromKey = global::clojure.lang.Keyword.intern((string) null, "ops-from");
    GameOpsOpKey = global::clojure.lang.Keyword.intern("op-id", "game-ops");
    SyncResultKey = global::clojure.lang.Keyword.intern((string) null, "sync-result");
    ReasonKey = global::clojure.lang.Keyword.intern((string) null, "reason");
    OperationsKey = global::clojure.lang.Keyword.intern((string) null, "operations");
    GameNotExistKey = global::clojure.lang.Keyword.intern((string) null, "game-not-exist");
    InvalidGameOpsKey = global::clojure.lang.Keyword.intern("invalid-op", "game-ops");
    // = compares by value, so the reason matches whenever sync-data holds the keyword
    // :game-not-exist under :reason.
    EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
    UpdateEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
    SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
    SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  }
  /// <summary>
  /// The handler keeps no instance state. Each call depends only on its arguments and the static
  /// fields.
  /// </summary>
  public OnGameOpsFn() : base() {
  }
  /// <summary>
  /// The game id comes from :from-effect, the request that caused this result, and not from the
  /// server data. A missing :from-effect gives a nil id.
  /// </summary>
  public override object invoke(object ctx, object arg) {
    object fe_conj = (arg);
    // A seq argument is rebuilt into a hash map by pairs, and a map or nil passes through. With
    // nil, all three lookups below give nil and the failure branch finds no reason.
    object isSeq = ((global::clojure.lang.IFn)(object) SeqPredicateVar.getRawRoot()).invoke((object) fe_conj);
    object destructured = ((bool) (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn)(object) SeqVar.getRawRoot()).invoke((object) ((global::clojure.lang.ISeq) (fe_conj)))) : (object) (fe_conj));
    object argMap = (destructured);
    // The three keys are read on their own and none is required. An absent one is simply nil.
    object syncResult = (global::clojure.lang.RT.get((argMap), (object) OnGameOpsFn.SyncResultKey));
    object syncData = (global::clojure.lang.RT.get((argMap), (object) OnGameOpsFn.SyncDataKey));
    object fromEffect = (global::clojure.lang.RT.get((argMap), (object) OnGameOpsFn.FromEffectKey));
    // The path starts with the symbol &?, so the lookup only finds operations when sync-data
    // actually has a key equal to that symbol. Otherwise operations is nil and a success still
    // records nil.
    object operations = (((global::clojure.lang.IFn)(object) GetInVar.getRawRoot()).invoke(syncData, (object) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "&?"), (object) OnGameOpsFn.OpsFromKey, (object) OnGameOpsFn.OperationsKey)));
    // The id is computed once before branching, so the success record and the failure record are
    // keyed by the same value.
    object gameId = ((global::clojure.lang.IFn)(object)OnGameOpsFn.GameIdKey).invoke(fromEffect);
    object xs = (syncResult);
    object result;
    // This follows Clojure truthiness: only a nil or false :sync-result means failure. Any other
    // value, such as true, 0 or an empty map, goes to the success branch.
    if (!(xs is bool ? (bool)xs : xs != null)) {
      // Failures with any other reason fall through to nil and record nothing.
      object p = (((global::clojure.lang.IFn)(object) EqualsVar.getRawRoot()).invoke((object) OnGameOpsFn.GameNotExistKey, (object) ((global::clojure.lang.IFn)(object)OnGameOpsFn.ReasonKey).invoke(syncData)));
      // The failure payload is all of sync-data, while the success payload is only the operations.
      result = ((bool) (p is bool ? (bool)p : p != null)) ? (object) ((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) OnGameOpsFn.InvalidGameOpsKey, (object) (gameId), (object) (syncData)) : (object) (null);
    } else {
      // There is no not-empty check here, unlike the money-changes handler, so an empty operations
      // collection is recorded as it is rather than skipped. For example, with sync-data {&?
      // {:ops-from {:operations []}}} the payload is [].
      result = (((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) OnGameOpsFn.GameOpsOpKey, (object) (gameId), (object) (operations)));
    }
    // Returns update-effect's value when a record was made, and nil otherwise.
    return (object) (result);
  }
  /// <summary>
  /// True only for two arguments, the pair that invoke accepts.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity == 2) {
      return true;
    }
    return false;
  }
}

namespace nornerio {
  public static class card_game_expr_32 {
    public static void eval() {
      // Binds the var nornerio.card-game/on-game-ops to a new handler instance. Running eval again
      // replaces the root.
      global::clojure.lang.Var on_game_ops = global::clojure.lang.RT.var("nornerio.card-game", "on-game-ops");
      on_game_ops.bindRoot((object) new OnGameOpsFn());
      // Attaches the arglist [ctx {:keys [sync-result sync-data from-effect]}] and a source
      // position as metadata. invoke does not use it.
      on_game_ops.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), (global::clojure.lang.IPersistentList) global::clojure.lang.PersistentList.create((global::System.Collections.IList) new object[] {(global::clojure.lang.APersistentVector) (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "ctx"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "keys"), (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "sync-result"), global::clojure.lang.Symbol.intern((string) null, "sync-data"), global::clojure.lang.Symbol.intern((string) null, "from-effect"))))}), global::clojure.lang.Keyword.intern((string) null, "source-span"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 228, global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 236, global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 68), global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "line"), (object) 228, global::clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
      return;
    }
  }
}
