/// <summary>
/// Handler bound to on-ready. Only the declared two-argument arity is reported through HasArity.
/// Its keys mirror the other handlers: :sync-result, :sync-data and :from-effect.
/// </summary>
public class OnReadyFn : global::clojure.lang.AFunction {
  /// <summary>
  /// ReadyKey is both the success op id and the last step of the sync-data path. ReadyInvalidOpKey
  /// (:invalid-op/ready) and InvalidReadyOpKey (:invalid-ready-op) are different keywords with
  /// different roles: the first is an op id and the second is compared against :reason.
  /// </summary>
  internal static global::clojure.lang.Keyword GameIdKey;
  internal static global::clojure.lang.Keyword ReadyKey;
  internal static global::clojure.lang.Keyword SyncDataKey;
  internal static global::clojure.lang.Keyword FromEffectKey;
  internal static global::clojure.lang.Keyword SyncResultKey;
  internal static global::clojure.lang.Keyword ReasonKey;
  internal static global::clojure.lang.Keyword ReadyInvalidOpKey;
  internal static global::clojure.lang.Keyword GameNotExistKey;
  internal static global::clojure.lang.Keyword InvalidReadyOpKey;
  /// <summary>
  /// No = var is looked up because invoke compares reasons by reference. Only update-effect, seq?,
  /// get-in and seq are needed.
  /// </summary>
  internal static global::clojure.lang.Var UpdateEffectVar;
  internal static global::clojure.lang.Var SeqPredicateVar;
  internal static global::clojure.lang.Var GetInVar;
  internal static global::clojure.lang.Var SeqVar;
  /// <summary>
  /// Runs before the class is first used, so every keyword and var is set before invoke reads it.
  /// </summary>
  static OnReadyFn() {
    GameIdKey = global::clojure.lang.Keyword.intern((string) null, "game-id");
    ReadyKey = global::clojure.lang.Keyword.intern((string) null, "ready");
    SyncDataKey = global::clojure.lang.Keyword.intern((string) null, "sync-data");
    FromEffectKey = global::clojure.lang.Keyword.intern((string) null, "from-effect");
    SyncResultKey = global::clojure.lang.Keyword.intern((string) null, "sync-result");
    ReasonKey = global::clojure.lang.Keyword.intern((string) null, "reason");
    ReadyInvalidOpKey = global::clojure.lang.Keyword.intern("invalid-op", "ready");
    GameNotExistKey = global::clojure.lang.Keyword.intern((string) null, "game-not-exist");
    InvalidReadyOpKey = global::clojure.lang.Keyword.intern((string) null, "invalid-ready-op");
    UpdateEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
    SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
    SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  }
  /// <summary>
  /// No instance state is kept. A call depends only on its arguments and the current roots of the
  /// vars.
  /// </summary>
  public OnReadyFn() : base() {
  }
  /// <summary>
  /// A ready answer updates the game's ready state; a refused ready (the game is gone or the ready
  /// op is invalid) is stored as the invalid ready op; any other failure changes nothing.
  /// </summary>
  public override object invoke(object ctx, object arg) {
    // Destructures arg directly. A seq of alternating keys and values becomes a hash map, and a
    // map or nil is used as it is.
    object isSeq = ((global::clojure.lang.IFn)(object) SeqPredicateVar.getRawRoot()).invoke(arg);
    object argMap = ((bool) (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn)(object) SeqVar.getRawRoot()).invoke(arg)) : arg);
    object syncResult = global::clojure.lang.RT.get(argMap, (object) OnReadyFn.SyncResultKey);
    object syncData = global::clojure.lang.RT.get(argMap, (object) OnReadyFn.SyncDataKey);
    object fromEffect = global::clojure.lang.RT.get(argMap, (object) OnReadyFn.FromEffectKey);
    // The game id comes from :from-effect for both outcomes. It is nil when the argument lacks
    // :from-effect or that map lacks :game-id.
    object gameId = ((global::clojure.lang.IFn)(object) OnReadyFn.GameIdKey).invoke(fromEffect);
    // This follows Clojure truthiness: any :sync-result other than nil or false, including 0 or an
    // empty map, takes the success path.
    if (syncResult is bool ? (bool)syncResult : syncResult != null) {
      // The success op id is the plain :ready keyword, not a namespaced op-id keyword. get-in with
      // the symbol &? as its first step yields nil unless sync-data has a key equal to that
      // symbol, in which case the nested :ready value becomes the payload.
      return ((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) OnReadyFn.ReadyKey, gameId, ((global::clojure.lang.IFn)(object) GetInVar.getRawRoot()).invoke(syncData, (object) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "&?"), (object) OnReadyFn.ReadyKey)));
    }
    // Calling :reason on sync-data yields nil when sync-data is nil or lacks :reason. nil matches
    // neither accepted reason.
    object reason = ((global::clojure.lang.IFn)(object) OnReadyFn.ReasonKey).invoke(syncData);
    // Reference equality works because keywords are interned, so a :game-not-exist keyword in
    // sync-data is the same object as GameNotExistKey. A string "game-not-exist" or a namespaced
    // keyword with that name would not match.
    if (reason == (object) OnReadyFn.GameNotExistKey || reason == (object) OnReadyFn.InvalidReadyOpKey) {
      // The failure record carries all of sync-data and is keyed by the same id as the success
      // record.
      return ((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) OnReadyFn.ReadyInvalidOpKey, gameId, syncData);
    }
    return null;
  }
  /// <summary>
  /// Only the two-argument call, ctx plus the argument map, is accepted.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity == 2) {
      return true;
    }
    return false;
  }
}

namespace nornerio {
  public static class card_game_expr_35 {
    public static void eval() {
      // This follows the same pattern as the other handler vars: the root is bound and source
      // metadata is attached.
      global::clojure.lang.Var on_ready = global::clojure.lang.RT.var("nornerio.card-game", "on-ready");
      // Replaces the root of nornerio.card-game/on-ready with a new handler each time eval runs.
      on_ready.bindRoot((object) new OnReadyFn());
      // The metadata names the arglist [ctx {:keys [sync-result sync-data from-effect]}] and a
      // source position. invoke never reads it.
      on_ready.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), (global::clojure.lang.IPersistentList) global::clojure.lang.PersistentList.create((global::System.Collections.IList) new object[] {(global::clojure.lang.APersistentVector) (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "ctx"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "keys"), (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "sync-result"), global::clojure.lang.Symbol.intern((string) null, "sync-data"), global::clojure.lang.Symbol.intern((string) null, "from-effect"))))}), global::clojure.lang.Keyword.intern((string) null, "source-span"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 254, global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 261, global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 65), global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "line"), (object) 254, global::clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
      return;
    }
  }
}
