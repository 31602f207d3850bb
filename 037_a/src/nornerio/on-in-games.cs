/// <summary>
/// Defines the function bound to nornerio.card-game/on-in-games. It takes a context and an argument
/// map, reads the collection at the path [&amp;? :in-games] inside the map's :sync-data entry, and
/// turns each element into an effect update. OnInGamesFn.invoke builds one InGamesUpdateFn per
/// call, stores the caller's ctx in its ctx field, and maps it over that collection. Each element
/// is destructured into a map, its :game-id is read, and nornerio.card-game/update-effect is called
/// with ctx, the :op-id/in-games keyword, the id and the whole element. The results are combined
/// with (apply (partial merge-with concat) ...), and card_game_expr_30.eval installs the function
/// and its metadata into the var.
/// </summary>
public class InGamesUpdateFn : global::clojure.lang.AFunction {
  internal static global::clojure.lang.Keyword GameIdKey;
  internal static global::clojure.lang.Keyword InGamesOpKey;
  internal static global::clojure.lang.Var UpdateEffectVar;
  internal static global::clojure.lang.Var SeqPredicateVar;
  internal static global::clojure.lang.Var SeqVar;
  /// <summary>
  /// Set by OnInGamesFn before the function is handed to map; invoke passes it unchanged as the
  /// first argument of update-effect, so an instance whose field was never set calls update-effect
  /// with null.
  /// </summary>
  internal object ctx;
  /// <summary>
  /// Interns the keywords and resolves the vars once for the type; invoke reads each var's root on
  /// every call, so a later rebinding of update-effect is seen by existing instances.
  /// </summary>
  static InGamesUpdateFn() {
    GameIdKey = global::clojure.lang.Keyword.intern((string) null, "game-id");
    InGamesOpKey = global::clojure.lang.Keyword.intern("op-id", "in-games");
    UpdateEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
    SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  }
  public InGamesUpdateFn() : base() {
  }
  public override object invoke(object arg) {
    object fe_conj = (arg);
    // Keyword-argument destructuring: a seq argument is read as alternating keys and values, and
    // anything else is used as the map itself.
    object isSeq = ((global::clojure.lang.IFn)(object) SeqPredicateVar.getRawRoot()).invoke((object) fe_conj);
    // The truth test follows Clojure, where only null and false count as false. Example: the list
    // (:game-id 7 :x 1) becomes {:game-id 7, :x 1}, while a map {:game-id 7} passes through
    // untouched.
    object destructured = ((bool) (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn)(object) SeqVar.getRawRoot()).invoke((object) ((global::clojure.lang.ISeq) (fe_conj)))) : (object) (fe_conj));
    object argMap = (destructured);
    // RT.get yields null when the key is absent or argMap is null, so update-effect can receive a
    // null game id.
    object gameId = (global::clojure.lang.RT.get((argMap), (object) InGamesUpdateFn.GameIdKey));
    // The whole destructured map, not just the id, goes to update-effect as its last argument, and
    // update-effect's return value is the element's result.
    return ((global::clojure.lang.IFn)(object) UpdateEffectVar.getRawRoot()).invoke(ctx, (object) InGamesUpdateFn.InGamesOpKey, (object) (gameId), (object) (argMap));
  }
  /// <summary>
  /// Only single-argument calls are accepted, which matches how map calls it with one collection.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity == 1) {
      return true;
    }
    return false;
  }
}

public class OnInGamesFn : global::clojure.lang.AFunction {
  internal static global::clojure.lang.Keyword GameIdKey;
  internal static global::clojure.lang.Keyword InGamesKey;
  /// <summary>
  /// The position keys declared here and further down are used only to build the source metadata
  /// attached to the per-call InGamesUpdateFn.
  /// </summary>
  internal static global::clojure.lang.Keyword StartLineKey;
  internal static global::clojure.lang.Keyword SourceSpanKey;
  internal static global::clojure.lang.Keyword SyncDataKey;
  internal static global::clojure.lang.Keyword InGamesOpKey;
  internal static global::clojure.lang.Keyword EndColumnKey;
  internal static global::clojure.lang.Keyword ColumnKey;
  internal static global::clojure.lang.Keyword LineKey;
  internal static global::clojure.lang.Keyword EndLineKey;
  internal static global::clojure.lang.Keyword StartColumnKey;
  internal static global::clojure.lang.Var UpdateEffectVar;
  internal static global::clojure.lang.Var SeqPredicateVar;
  internal static global::clojure.lang.Var MapVar;
  internal static global::clojure.lang.Var ConcatVar;
  internal static global::clojure.lang.Var PartialVar;
  internal static global::clojure.lang.Var NotEmptyVar;
  internal static global::clojure.lang.Var ApplyVar;
  internal static global::clojure.lang.Var GetInVar;
  internal static global::clojure.lang.Var MergeWithVar;
  internal static global::clojure.lang.Var SeqVar;
  static OnInGamesFn() {
    GameIdKey = global::clojure.lang.Keyword.intern((string) null, "game-id");
    InGamesKey = global::clojure.lang.Keyword.intern((string) null, "in-games");
    StartLineKey = global::clojure.lang.Keyword.intern((string) null, "start-line");
    SourceSpanKey = global::clojure.lang.Keyword.intern((string) null, "source-span");
    SyncDataKey = global::clojure.lang.Keyword.intern((string) null, "sync-data");
    InGamesOpKey = global::clojure.lang.Keyword.intern("op-id", "in-games");
    EndColumnKey = global::clojure.lang.Keyword.intern((string) null, "end-column");
    ColumnKey = global::clojure.lang.Keyword.intern((string) null, "column");
    LineKey = global::clojure.lang.Keyword.intern((string) null, "line");
    EndLineKey = global::clojure.lang.Keyword.intern((string) null, "end-line");
    StartColumnKey = global::clojure.lang.Keyword.intern((string) null, "start-column");
    UpdateEffectVar = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
    SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
    MapVar = global::clojure.lang.RT.var("clojure.core", "map");
    ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");
    PartialVar = global::clojure.lang.RT.var("clojure.core", "partial");
    NotEmptyVar = global::clojure.lang.RT.var("clojure.core", "not-empty");
    ApplyVar = global::clojure.lang.RT.var("clojure.core", "apply");
    GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
    MergeWithVar = global::clojure.lang.RT.var("clojure.core", "merge-with");
    SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
  }
  public OnInGamesFn() : base() {
  }
  public override object invoke(object ctx, object arg) {
    object fe_conj = (arg);
    object isSeq = ((global::clojure.lang.IFn)(object) SeqPredicateVar.getRawRoot()).invoke((object) fe_conj);
    // Same destructuring as in InGamesUpdateFn: a seq of alternating keys and values becomes a
    // hash map, and only :sync-data is read from the result.
    object argMap = ((bool) (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn)(object) SeqVar.getRawRoot()).invoke((object) ((global::clojure.lang.ISeq) (fe_conj)))) : (object) (fe_conj));
    object syncData = (global::clojure.lang.RT.get((argMap), (object) OnInGamesFn.SyncDataKey));
    global::clojure.lang.IFn apply = (global::clojure.lang.IFn)(object) ApplyVar.getRawRoot();
    // (partial merge-with concat) concatenates the values when two results share a key; a key
    // found in only one result keeps its value as is.
    object mergeConcat = ((global::clojure.lang.IFn)(object) PartialVar.getRawRoot()).invoke((object) MergeWithVar.getRawRoot(), (object) ConcatVar.getRawRoot());
    global::clojure.lang.IFn map = (global::clojure.lang.IFn)(object) MapVar.getRawRoot();
    // A new instance is made on each call so that its field carries only this call's ctx.
    InGamesUpdateFn updateFn = new InGamesUpdateFn();
    updateFn.ctx = ctx;
    // Attaches source-position metadata; the value returned by withMeta, not updateFn itself, is
    // what map calls.
    object updateFnWithMeta = ((global::clojure.lang.IObj) updateFn).withMeta((global::clojure.lang.IPersistentMap) global::clojure.lang.RT.mapUniqueKeys(OnInGamesFn.LineKey, (object) 217, OnInGamesFn.ColumnKey, (object) 14, OnInGamesFn.SourceSpanKey, (object) global::clojure.lang.RT.mapUniqueKeys(OnInGamesFn.StartLineKey, (object) 217, OnInGamesFn.StartColumnKey, (object) 14, OnInGamesFn.EndLineKey, (object) 218, OnInGamesFn.EndColumnKey, (object) 67)));
    // The path's first key is the symbol &?, followed by the keyword :in-games. get-in yields null
    // if syncData or any step along the path is missing, and not-empty also turns an empty
    // collection into null.
    object inGames = ((global::clojure.lang.IFn)(object) NotEmptyVar.getRawRoot()).invoke((object) ((global::clojure.lang.IFn)(object) GetInVar.getRawRoot()).invoke(syncData, (object) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "&?"), (object) OnInGamesFn.InGamesKey)));
    // apply realizes the lazy map result to pass each element's result to merge-with. Example: the
    // results {:a [1]} and {:a [2] :b [3]} merge to {:a (1 2), :b [3]}. With a null or empty
    // in-games collection, merge-with receives no maps and returns null.
    return apply.invoke(mergeConcat, (object) map.invoke(updateFnWithMeta, inGames));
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
  public static class card_game_expr_30 {
    /// <summary>
    /// Binds the var's root to a new OnInGamesFn and then replaces the var's metadata; this must
    /// run before callers dereference nornerio.card-game/on-in-games.
    /// </summary>
    public static void eval() {
      global::clojure.lang.Var on_in_games = global::clojure.lang.RT.var("nornerio.card-game", "on-in-games");
      on_in_games.bindRoot((object) new OnInGamesFn());
      // The :arglists entry records the signature [ctx {:keys [sync-data]}], and the :line,
      // :column, :source-span and :file entries give the function's source position.
      on_in_games.setMeta((global::clojure.lang.IPersistentMap) (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "arglists"), (global::clojure.lang.IPersistentList) global::clojure.lang.PersistentList.create((global::System.Collections.IList) new object[] {(global::clojure.lang.APersistentVector) (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "ctx"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "keys"), (global::clojure.lang.APersistentVector) global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern((string) null, "sync-data"))))}), global::clojure.lang.Keyword.intern((string) null, "source-span"), (global::clojure.lang.APersistentMap) global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string) null, "start-line"), (object) 213, global::clojure.lang.Keyword.intern((string) null, "start-column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "end-line"), (object) 219, global::clojure.lang.Keyword.intern((string) null, "end-column"), (object) 45), global::clojure.lang.Keyword.intern((string) null, "column"), (object) 2, global::clojure.lang.Keyword.intern((string) null, "line"), (object) 213, global::clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
      return;
    }
  }
}
