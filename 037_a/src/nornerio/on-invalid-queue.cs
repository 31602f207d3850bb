/// <summary>
/// Defines the function bound to nornerio.card-game/on-invalid-queue, which records an
/// invalid-queue effect for a game only when there is no sync result and the sync data's :reason is
/// :user-in-game-now. OnInvalidQueueFn.invoke destructures its argument map and reads :sync-result
/// and :sync-data. It then calls nornerio.card-game/update-effect with ctx, the
/// :invalid-op/invalid-queue keyword, the :game-id from the sync data and the sync data itself, and
/// every other path returns null. card_game_expr_31.eval installs a new instance into the var along
/// with its arglists and source metadata.
/// </summary>
public class OnInvalidQueueFn : global::clojure.lang.AFunction {
  internal static global::clojure.lang.Keyword GameIdKey;
  internal static global::clojure.lang.Keyword SyncDataKey;
  internal static global::clojure.lang.Keyword SyncResultKey;
  internal static global::clojure.lang.Keyword ReasonKey;
  internal static global::clojure.lang.Keyword UserInGameNowKey;
  internal static global::clojure.lang.Keyword InvalidQueueOpKey;
  internal static global::clojure.lang.Var EqualsVar;
  internal static global::clojure.lang.Var NotVar;
  internal static global::clojure.lang.Var UpdateEffectVar;
  internal static global::clojure.lang.Var SeqPredicateVar;
  internal static global::clojure.lang.Var SeqVar;
  static OnInvalidQueueFn() {
    GameIdKey = global::clojure.lang.Keyword.intern((string) null, "game-id");
    SyncDataKey = global::clojure.lang.Keyword.intern((string) null, "sync-data");
    SyncResultKey = global::clojure.lang.Keyword.intern((string) null, "sync-result");
    ReasonKey = global::clojure.lang.Keyword.intern((string) null, "reason");
    UserInGameNowKey = global::clojure.lang.Keyword.intern((string) null, "user-in-game-now");
    InvalidQueueOpKey = global::clojure.lang.Keyword.intern("invalid-op", "invalid-queue");
    EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
    NotVar = global::clojure.lang.RT.var("clojure.core", "not");
    UpdateEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
    SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  }
  public OnInvalidQueueFn() : base() {
  }
  public override object invoke(object ctx, object arg) {
    object fe_conj = (arg);
    object isSeq = ((global::clojure.lang.IFn)(object) SeqPredicateVar.getRawRoot()).invoke((object) fe_conj);
    // A seq argument is read as alternating keys and values into a hash map, and a map is used as
    // is.
    object destructured = ((bool) (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn)(object) SeqVar.getRawRoot()).invoke((object) ((global::clojure.lang.ISeq) (fe_conj)))) : (object) (fe_conj));
    object argMap = (destructured);
    object syncResult = (global::clojure.lang.RT.get((argMap), (object) OnInvalidQueueFn.SyncResultKey));
    object syncData = (global::clojure.lang.RT.get((argMap), (object) OnInvalidQueueFn.SyncDataKey));
    object xs = (syncResult);
    // Clojure truthiness applies: any sync result other than null or false ends the call with
    // null, so an effect is recorded only when :sync-result is absent, null or false.
    if(!(xs is bool ? (bool)xs : xs != null)) {
      // Invoking a keyword looks it up in syncData and yields null when syncData is null or has no
      // :reason; = then compares that value with :user-in-game-now. Example: {:reason
      // :user-in-game-now, :game-id 42} passes this test, while {:reason :other} returns null.
      object p = (((global::clojure.lang.IFn)(object) EqualsVar.getRawRoot()).invoke((object) OnInvalidQueueFn.UserInGameNowKey, (object) ((global::clojure.lang.IFn)(object)OnInvalidQueueFn.ReasonKey).invoke(syncData)));
      if((p is bool ? (bool)p : p != null)) {
        object ys;
        // The game id is read from syncData, not from the top-level argument map.
        object igid = (((global::clojure.lang.IFn)(object)OnInvalidQueueFn.GameIdKey).invoke(syncData));
        object zs = igid;
        // A null or false game id skips update-effect and returns null.
        if((igid is bool ? (bool)zs : zs != null)) {
          object iigid = igid;
          // The whole syncData map is passed as the last argument, and update-effect's return
          // value becomes this function's result.
          ys = ((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) OnInvalidQueueFn.InvalidQueueOpKey, (object) (iigid), (object) (syncData));
        } else {
          ys = (null);
        }
        return (object) (ys);
      } else {
        return (object) (null);
      }
    } else {
      return (object) (null);
    }
  }
  /// <summary>
  /// Only the two-argument form (ctx, arg) is accepted.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity == 2) {
      return true;
    }
    return false;
  }
}

namespace nornerio {
  public static class card_game_expr_31 {
    /// <summary>
    /// Binds the var's root to a new OnInvalidQueueFn and then replaces its metadata with the
    /// signature [ctx {:keys [sync-result sync-data]}] and the function's source position.
    /// </summary>
    public static void eval() {
      global::clojure.lang.Var on_invalid_queue = global::clojure.lang.RT.var("nornerio.card-game", "on-invalid-queue");
      on_invalid_queue.bindRoot((object) new OnInvalidQueueFn());
      on_invalid_queue.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), (global::clojure.lang.IPersistentList) global::clojure.lang.PersistentList.create((global::System.Collections.IList) new object[] {(global::clojure.lang.APersistentVector) (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "ctx"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "keys"), (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "sync-result"), global::clojure.lang.Symbol.intern((string) null, "sync-data"))))}), global::clojure.lang.Keyword.intern((string) null, "source-span"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 221, global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 226, global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 73), global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "line"), (object) 221, global::clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
      return;
    }
  }
}
