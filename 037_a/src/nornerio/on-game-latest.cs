/// <summary>
/// Handler for the latest game state. A success goes through update-game-effect and not
/// update-effect, and a :game-not-exist failure is recorded as an invalid-op entry.
/// </summary>
public class OnGameLatestFn : global::clojure.lang.AFunction {
  /// <summary>
  /// Keywords are interned once when the class initialises. Keyword.intern returns the same
  /// instance for the same namespace and name, so these fields equal the keywords found in incoming
  /// data.
  /// </summary>
  internal static global::clojure.lang.Keyword GameIdKey;
  internal static global::clojure.lang.Keyword SyncDataKey;
  internal static global::clojure.lang.Keyword InvalidGameLatestKey;
  internal static global::clojure.lang.Keyword FromEffectKey;
  internal static global::clojure.lang.Keyword SyncResultKey;
  internal static global::clojure.lang.Keyword ReasonKey;
  internal static global::clojure.lang.Keyword GameLatestOpKey;
  internal static global::clojure.lang.Keyword LatestGameKey;
  internal static global::clojure.lang.Keyword GameNotExistKey;
  /// <summary>
  /// Vars are resolved by namespace and name when the class initialises. Every call reads the
  /// current root through getRawRoot, so rebinding one of these vars later changes what the handler
  /// calls without reloading this class.
  /// </summary>
  internal static global::clojure.lang.Var EqualsVar;
  internal static global::clojure.lang.Var UpdateGameEffectVar;
  internal static global::clojure.lang.Var UpdateEffectVar;
  internal static global::clojure.lang.Var SeqPredicateVar;
  internal static global::clojure.lang.Var GetInVar;
  internal static global::clojure.lang.Var SeqVar;
  /// <summary>
  /// Runs once before the class is first used, so every field is set before invoke can read it.
  /// </summary>
  static OnGameLatestFn() {
    GameIdKey = global::clojure.lang.Keyword.intern((string) null, "game-id");
    SyncDataKey = global::clojure.lang.Keyword.intern((string) null, "sync-data");
    // The failure record uses the namespaced :invalid-op/game-latest. The success record uses
    // :op-id/game-latest from GameLatestOpKey. The two differ only in namespace.
    InvalidGameLatestKey = global::clojure.lang.Keyword.intern("invalid-op", "game-latest");
    FromEffectKey = global::clojure.lang.Keyword.intern((string) null, "from-effect");
    SyncResultKey = global::clojure.lang.Keyword.intern((string) null, "sync-result");
    ReasonKey = global::clojure.lang.Keyword.intern((string) null, "reason");
    GameLatestOpKey = global::clojure.lang.Keyword.intern("op-id", "game-latest");
    LatestGameKey = global::clojure.lang.Keyword.intern((string) null, "latest-game");
    GameNotExistKey = global::clojure.lang.Keyword.intern((string) null, "game-not-exist");
    EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
    UpdateGameEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-game-effect");
    UpdateEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
    SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
    SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  }
  /// <summary>
  /// The instance holds no state. Everything it needs comes from invoke's arguments and the static
  /// fields.
  /// </summary>
  public OnGameLatestFn() : base() {
  }
  /// <summary>
  /// All three keys are optional. With no :sync-result and no matching reason, the method returns
  /// nil.
  /// </summary>
  public override object invoke(object ctx, object arg) {
    object fe_conj = (arg);
    // A seq argument such as (:sync-result true :sync-data {...}) is rebuilt into a hash map by
    // pairs. A map or nil is used as it is, and with nil every RT.get below returns nil.
    object isSeq = ((global::clojure.lang.IFn)(object) SeqPredicateVar.getRawRoot()).invoke((object) fe_conj);
    object destructured = ((bool) (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn)(object) SeqVar.getRawRoot()).invoke((object) ((global::clojure.lang.ISeq) (fe_conj)))) : (object) (fe_conj));
    object argMap = (destructured);
    // Each of the three keys is read on its own. An absent key gives nil and is not an error at
    // this point.
    object syncResult = (global::clojure.lang.RT.get((argMap), (object) OnGameLatestFn.SyncResultKey));
    object syncData = (global::clojure.lang.RT.get((argMap), (object) OnGameLatestFn.SyncDataKey));
    object fromEffect = (global::clojure.lang.RT.get((argMap), (object) OnGameLatestFn.FromEffectKey));
    object xs = (syncResult);
    object result;
    // The test follows Clojure truthiness: only nil and false take the failure branch. A
    // :sync-result of 0, an empty string or an empty map counts as success.
    if (!(xs is bool ? (bool)xs : xs != null)) {
      // The keyword :reason is called as a function on sync-data, and = compares by value. For
      // {:reason :game-not-exist} p is true, and for {:reason :other} or a nil sync-data p is
      // false.
      object p = (((global::clojure.lang.IFn)(object) EqualsVar.getRawRoot()).invoke((object) OnGameLatestFn.GameNotExistKey, (object) ((global::clojure.lang.IFn)(object)OnGameLatestFn.ReasonKey).invoke(syncData)));
      // This reads the game id from the originating request, because the failure data need not
      // carry it.
      result = ((bool) (p is bool ? (bool)p : p != null)) ? (object) ((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) OnGameLatestFn.InvalidGameLatestKey, (object) (((global::clojure.lang.IFn)(object)OnGameLatestFn.GameIdKey).invoke(fromEffect)), (object) (syncData)) : (object) (null);
    } else {
      // This uses the same &? path form as the other handlers. If sync-data has no such key,
      // update-game-effect receives nil as the latest game.
      result = (((global::clojure.lang.IFn)(object) UpdateGameEffectVar.getRawRoot()).invoke(ctx, (object) OnGameLatestFn.GameLatestOpKey, (object) (((global::clojure.lang.IFn)(object)OnGameLatestFn.GameIdKey).invoke(fromEffect)), (object) (((global::clojure.lang.IFn)(object) GetInVar.getRawRoot()).invoke(syncData, (object) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "&?"), (object) OnGameLatestFn.LatestGameKey)))));
    }
    // The return value is whatever update-effect or update-game-effect returns, or nil. The
    // handler builds no value of its own.
    return (object) (result);
  }
  /// <summary>
  /// Reports true only for two arguments, which matches the single invoke overload defined here.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity == 2) {
      return true;
    }
    return false;
  }
}

namespace nornerio {
  public static class card_game_expr_34 {
    public static void eval() {
      // Looks up or creates the var nornerio.card-game/on-game-latest and binds its root to a new
      // handler instance. Running eval again replaces that root.
      global::clojure.lang.Var on_game_latest = global::clojure.lang.RT.var("nornerio.card-game", "on-game-latest");
      on_game_latest.bindRoot((object) new OnGameLatestFn());
      // The metadata lists the arglist [ctx {:keys [sync-result sync-data from-effect]}] and a
      // source position. invoke never reads it.
      on_game_latest.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), (global::clojure.lang.IPersistentList) global::clojure.lang.PersistentList.create((global::System.Collections.IList) new object[] {(global::clojure.lang.APersistentVector) (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "ctx"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "keys"), (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "sync-result"), global::clojure.lang.Symbol.intern((string) null, "sync-data"), global::clojure.lang.Symbol.intern((string) null, "from-effect"))))}), global::clojure.lang.Keyword.intern((string) null, "source-span"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 245, global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 252, global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 55), global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "line"), (object) 245, global::clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
      return;
    }
  }
}
