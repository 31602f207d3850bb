/// <summary>
/// Handler for money changes. It records them only when a non-empty collection is found, and it
/// does not check :sync-result.
/// </summary>
public class OnGameMoneyChangesFn : global::clojure.lang.AFunction {
  /// <summary>
  /// GameMoneyChangesKey is the plain key read from sync-data. GameMoneyChangesOpKey is the
  /// namespaced :op-id/game-money-changes used as the op id of the update.
  /// </summary>
  internal static global::clojure.lang.Keyword GameIdKey;
  internal static global::clojure.lang.Keyword SyncDataKey;
  internal static global::clojure.lang.Keyword GameMoneyChangesKey;
  internal static global::clojure.lang.Keyword FromEffectKey;
  internal static global::clojure.lang.Keyword GameMoneyChangesOpKey;
  /// <summary>
  /// Only update-effect is needed because this handler has a single outcome. There is no failure
  /// record and no = comparison.
  /// </summary>
  internal static global::clojure.lang.Var UpdateEffectVar;
  internal static global::clojure.lang.Var SeqPredicateVar;
  internal static global::clojure.lang.Var NotEmptyVar;
  internal static global::clojure.lang.Var GetInVar;
  internal static global::clojure.lang.Var SeqVar;
  /// <summary>
  /// Runs before the class is first used, so all keywords and vars are in place before invoke reads
  /// them.
  /// </summary>
  static OnGameMoneyChangesFn() {
    GameIdKey = global::clojure.lang.Keyword.intern((string) null, "game-id");
    SyncDataKey = global::clojure.lang.Keyword.intern((string) null, "sync-data");
    GameMoneyChangesKey = global::clojure.lang.Keyword.intern((string) null, "game-money-changes");
    FromEffectKey = global::clojure.lang.Keyword.intern((string) null, "from-effect");
    GameMoneyChangesOpKey = global::clojure.lang.Keyword.intern("op-id", "game-money-changes");
    UpdateEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
    SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    NotEmptyVar = global::clojure.lang.RT.var("clojure.core", "not-empty");
    GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
    SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  }
  /// <summary>
  /// Stateless: all inputs come from invoke's arguments and the static fields set in the static
  /// constructor.
  /// </summary>
  public OnGameMoneyChangesFn() : base() {
  }
  public override object invoke(object ctx, object arg) {
    object fe_conj = (arg);
    // This is the same destructuring as the other handlers. A seq of alternating keys and values
    // becomes a hash map, and a map or nil passes through unchanged.
    object isSeq = ((global::clojure.lang.IFn)(object) SeqPredicateVar.getRawRoot()).invoke((object) fe_conj);
    object destructured = ((bool) (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn)(object) SeqVar.getRawRoot()).invoke((object) ((global::clojure.lang.ISeq) (fe_conj)))) : (object) (fe_conj));
    object argMap = (destructured);
    // Only :sync-data and :from-effect are read. A failed sync whose data still holds a non-empty
    // money-changes collection is therefore recorded like a successful one.
    object syncData = (global::clojure.lang.RT.get((argMap), (object) OnGameMoneyChangesFn.SyncDataKey));
    object fromEffect = (global::clojure.lang.RT.get((argMap), (object) OnGameMoneyChangesFn.FromEffectKey));
    // not-empty makes a missing collection and an empty one look the same. Both end up as nil, and
    // no update is made.
    object moneyChanges = (((global::clojure.lang.IFn)(object) NotEmptyVar.getRawRoot()).invoke((object) ((global::clojure.lang.IFn)(object) GetInVar.getRawRoot()).invoke(syncData, (object) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "&?"), (object) OnGameMoneyChangesFn.GameMoneyChangesKey))));
    object changes = (moneyChanges);
    object result;
    // This is a Clojure truthiness test on the not-empty result. nil leads to the no-op branch.
    // Any non-empty collection is truthy even if its items are nil or false, for example [nil].
    if (!(changes is bool ? (bool)changes : changes != null)) {
      result = (null);
    } else {
      // The collection is passed whole as one payload. For example, update-effect receives a
      // two-item vector in a single call rather than one call per item.
      object xs = (moneyChanges);
      // The game id is read from :from-effect only on this branch, so a missing request context
      // has no effect when there are no changes.
      result = (((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) OnGameMoneyChangesFn.GameMoneyChangesOpKey, (object) (((global::clojure.lang.IFn)(object)OnGameMoneyChangesFn.GameIdKey).invoke(fromEffect)), (object) (xs)));
    }
    // Returns nil when nothing was recorded, and otherwise update-effect's return value.
    return (object) (result);
  }
  /// <summary>
  /// Answers true only for two arguments, the ctx and argument-map pair that invoke accepts.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity == 2) {
      return true;
    }
    return false;
  }
}

namespace nornerio {
  public static class card_game_expr_33 {
    public static void eval() {
      // Binds the var nornerio.card-game/on-game-money-changes to a fresh handler. A repeated eval
      // replaces the earlier root.
      global::clojure.lang.Var on_game_money_changes = global::clojure.lang.RT.var("nornerio.card-game", "on-game-money-changes");
      on_game_money_changes.bindRoot((object) new OnGameMoneyChangesFn());
      // The arglist metadata names only sync-data and from-effect, which matches the keys invoke
      // actually reads. The rest is a source position.
      on_game_money_changes.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), (global::clojure.lang.IPersistentList) global::clojure.lang.PersistentList.create((global::System.Collections.IList) new object[] {(global::clojure.lang.APersistentVector) (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "ctx"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "keys"), (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "sync-data"), global::clojure.lang.Symbol.intern((string) null, "from-effect"))))}), global::clojure.lang.Keyword.intern((string) null, "source-span"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 238, global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 243, global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 53), global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "line"), (object) 238, global::clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
      return;
    }
  }
}
