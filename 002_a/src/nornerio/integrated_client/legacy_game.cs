/*
 * Turns parsed legacy game messages into database transaction effects. Each effect class takes a
 * context (a map, or a seq of key/value pairs) and a message whose first element is the message
 * name. It gets the entity id by calling the context's db-kv with :syncing-legacy-game, and
 * returns {:db-tx [entity-map]} carrying hand cards, a parsed win summary or money changes. The
 * eval classes register these effects on the message->effect multimethod, keyed by message name.
 * They also create parse-win-fan-message, which dispatches on game type to a per-game parser or to
 * a :default method that returns nil; legacy_game_expr_17 creates that multimethod and so must run
 * before the 18, 20 and 21 classes add their methods.
 */
using System;
using System.Text.RegularExpressions;
using clojure.lang;

/// <summary>
/// Effect for the "&lt;sg_Hand_Pai&gt;" message: records one seat's final hand cards on the game
/// entity being synced.
/// </summary>
public class HandCardsEffect : AFunction {
  /// <summary>
  /// Keyword.intern returns the same instance for the same name, so these keys match keys built
  /// anywhere else in the program.
  /// </summary>
  internal static Keyword DbKvKey, SyncingLegacyGameKey, FinalHandCardsKey, EntityIdKey, DbTxKey;
  /// <summary>
  /// The vars are resolved once here, but each call reads getRawRoot, so a later rebinding of a
  /// var's root takes effect on the next call.
  /// </summary>
  internal static Var CardsStrToCardsFn, NthFn, IsSeqFn, SafeParseLongFn, SeqFn;
  static HandCardsEffect() {
    DbKvKey = Keyword.intern(null, "db-kv");
    SyncingLegacyGameKey = Keyword.intern(null, "syncing-legacy-game");
    FinalHandCardsKey = Keyword.intern(null, "final-hand-cards");
    EntityIdKey = Keyword.intern(null, "entity-id");
    DbTxKey = Keyword.intern(null, "db-tx");
    CardsStrToCardsFn = RT.var("nornerio.integrated-client.legacy-game", "cards-str->cards");
    NthFn = RT.var("clojure.core", "nth");
    IsSeqFn = RT.var("clojure.core", "seq?");
    SafeParseLongFn = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
    SeqFn = RT.var("clojure.core", "seq");
    }

  public HandCardsEffect() {
    }

  /// <summary>
  /// Reads message fields by position with nth and a nil default, so a message shorter than four
  /// elements gives nil for the missing fields instead of throwing. The seat id (field 2) and the
  /// cards string (field 3) are the only fields used.
  /// </summary>
  public override APersistentMap invokeTyped(object p__24084, object p__24085) {
    object context = p__24084;
    object isSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(context);
    // Clojure truthiness: only nil and false count as false. A seq context, such as a
    // keyword-argument list (:db-kv x ...), is turned into a hash map so that RT.get works; any
    // other context is used unchanged, and RT.get on nil gives nil.
    object contextMap = ((isSeq is Boolean) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)context)) : context;
    object dbKv = RT.get(contextMap, (object)DbKvKey);
    object message = p__24085;
    object messageName = ((IFn)NthFn.getRawRoot()).invoke(message, (object)0L, (object)null);
    object unusedField = ((IFn)NthFn.getRawRoot()).invoke(message, (object)1L, (object)null);
    object seatIdStr = ((IFn)NthFn.getRawRoot()).invoke(message, (object)2L, (object)null);
    object cardsStr = ((IFn)NthFn.getRawRoot()).invoke(message, (object)3L, (object)null);
    // db-kv is called as a function with :syncing-legacy-game, so it must implement IFn (a map
    // works); a null db-kv fails at this call.
    object entityId = ((IFn)dbKv).invoke((object)SyncingLegacyGameKey);
    object seatId = ((IFn)SafeParseLongFn.getRawRoot()).invoke(seatIdStr);
    object cards = ((IFn)CardsStrToCardsFn.getRawRoot()).invoke(cardsStr);
    // Result shape: {:db-tx [{:entity-id e :final-hand-cards {seat cards}}]}. The parsed seat id
    // is the key, so for a seat string "1" the cards sit under whatever safe-parse-long returns
    // for "1".
    return (APersistentMap)RT.mapUniqueKeys(DbTxKey, RT.vector(RT.mapUniqueKeys(EntityIdKey, entityId, FinalHandCardsKey, RT.mapUniqueKeys(seatId, cards))));
    }

  public override object invoke(object p__24084, object p__24085) {
    return invokeTyped(p__24084, p__24085);
    }

  /// <summary>
  /// Only the two-argument form (context, message) is supported.
  /// </summary>
  public override bool HasArity(int n) {
    switch (n) {
      case 2: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
/// <summary>
/// Message names are strings, so message-&gt;effect must dispatch on the raw name; getRawRoot is
/// cast to MultiFn, so the var must already hold one.
/// </summary>
public static class legacy_game_expr_16 {
  public static void eval() {
    ((MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod("<sg_Hand_Pai>", ((IFn)(new HandCardsEffect())));
    }
  }
}

/// <summary>
/// Dispatch function for parse-win-fan-message.
/// </summary>
public class PdkLookupFunction : AFunction {
  internal static Keyword PdkKey, Pdk15Key;
  static PdkLookupFunction() {
    PdkKey = Keyword.intern(null, "pdk");
    Pdk15Key = Keyword.intern(null, "pdk15");
    }

  public PdkLookupFunction() {
    }

  /// <summary>
  /// Only gameType decides dispatch; the seat id and message are ignored. RT.get with gameType as
  /// its own default maps :pdk15 to :pdk and returns any other value unchanged, e.g. :ddz stays
  /// :ddz. Both variants therefore share the :pdk parser.
  /// </summary>
  public override object invoke(object gameType, object mySeatId, object message) {
    return RT.get((APersistentMap)RT.mapUniqueKeys(Pdk15Key, PdkKey), gameType, gameType);
    }

  public override bool HasArity(int n) {
    switch (n) {
      case 3: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
public static class legacy_game_expr_17 {
  public static void eval() {
    // Creates the multimethod only when the var does not already hold a MultiFn, so running this
    // again keeps the methods already added.
    Var parseWinFanVar = RT.var("nornerio.integrated-client.legacy-game", "parse-win-fan-message");
    parseWinFanVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
    bool hasRoot = parseWinFanVar.hasRoot();
    Var multiVar;
    // The MultiFn type check is reached only when the var has a root; a var with no root is
    // treated like one without a MultiFn.
    if (!(hasRoot ? ((IDeref)parseWinFanVar).deref() is MultiFn : hasRoot))
      {
      multiVar = RT.var("nornerio.integrated-client.legacy-game", "parse-win-fan-message");
      // The new MultiFn uses PdkLookupFunction to compute dispatch values, :default as the
      // fallback dispatch value and the global hierarchy for isa? matching. The metadata on the
      // dispatch function only records its source position.
      multiVar.bindRoot(new MultiFn("parse-win-fan-message", ((IFn)((IObj)(new PdkLookupFunction())).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "line"), 166, Keyword.intern(null, "column"), 34, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 166, Keyword.intern(null, "start-column"), 34, Keyword.intern(null, "end-line"), 168, Keyword.intern(null, "end-column"), 69)))), Keyword.intern(null, "default"), ((IRef)(RT.var("clojure.core", "global-hierarchy")))));
      multiVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
      }
      else
      { multiVar = null; }

    }
  }
}

/// <summary>
/// Fallback for game types with no method of their own: the win-fan entry of the effect becomes
/// nil.
/// </summary>
public class DefaultWinFanHandler : AFunction {
  public DefaultWinFanHandler() {
    }

  /// <summary>
  /// Accepts the same three arguments as the other parsers and ignores them all.
  /// </summary>
  public override object invoke(object _, object __, object ___) {
    return null;
    }

  public override bool HasArity(int n) {
    switch (n) {
      case 3: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
public static class legacy_game_expr_18 {
  public static void eval() {
    ((MultiFn)RT.var("nornerio.integrated-client.legacy-game", "parse-win-fan-message").getRawRoot()).addMethod(Keyword.intern(null, "default"), ((IFn)(new DefaultWinFanHandler())));
    }
  }
}

/// <summary>
/// Chooses the seat reported as winner, from the point of view of the local seat.
/// </summary>
public class DdzWinnerSeatFunction : AFunction {
  internal static Var EqualsFn, AddFn;
  static DdzWinnerSeatFunction() {
    EqualsFn = RT.var("clojure.core", "=");
    AddFn = RT.var("clojure.core", "+");
    }

  public DdzWinnerSeatFunction() {
    }

  /// <summary>
  /// The first argument is the local seat id (see the arglists metadata), not the dealer's.
  /// </summary>
  public override object invoke(object seat_id, object dealer_seat_id, object dealer_win) {
    object result;
    // A nil or false dealer_win counts as a dealer loss; any other value, including 0L, counts as
    // a win.
    if (!((dealer_win is Boolean) ? (bool)dealer_win : dealer_win != null))
      {
      object isDealer = ((IFn)EqualsFn.getRawRoot()).invoke(dealer_seat_id, seat_id);
      // On a dealer loss, a player who is the dealer reports the next seat in a three-seat ring:
      // seat 2 gives (2+1) rem 3 = 0 and seat 0 gives 1. A non-dealer reports its own seat.
      // Numbers.remainder keeps the sign of its first argument, so the result stays in 0..2 only
      // for seats 0..2.
      result = ((isDealer is Boolean) ? (bool)isDealer : isDealer != null) ? (object)Numbers.remainder((object)((IFn)AddFn.getRawRoot()).invoke(seat_id, (object)1L), 3L) : seat_id;
      }
      else
      { result = dealer_seat_id; }

    return result;
    }

  public override bool HasArity(int n) {
    switch (n) {
      case 3: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
public static class legacy_game_expr_19 {
  public static void eval() {
    // Binds the var directly, so DdzWinFanParser, which reads this var's root at each call, uses
    // the function bound here.
    Var v = RT.var("nornerio.integrated-client.legacy-game", "ddz-winner-seat-id");
    v.bindRoot(new DdzWinnerSeatFunction());
    v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "my-seat-id"), Symbol.intern(null, "dealer-seat-id"), Symbol.intern(null, "dealer-win?"))}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 172, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 178, Keyword.intern(null, "end-column"), 20), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 172, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
    }
  }
}

/// <summary>
/// :ddz method of parse-win-fan-message: turns a win summary message into a map of dealer,
/// multipliers, winner and per-player scores.
/// </summary>
public class DdzWinFanParser : AFunction {
  internal static Keyword SpringMultiplierKey, AskedScoreKey, DealerSeatIdKey, DealerWinKey, BombMultiplierKey, WinnerSeatIdKey, PlayerScoresKey;
  internal static Var DdzWinnerSeatIdVar, HashMapFn, BoolIntToBoolFn, NextFn, MapFn, ApplyFn, SafeParseLongFn, FirstFn, SeqFn;
  static DdzWinFanParser() {
    SpringMultiplierKey = Keyword.intern(null, "spring-multiplier");
    AskedScoreKey = Keyword.intern(null, "asked-score");
    DealerSeatIdKey = Keyword.intern(null, "dealer-seat-id");
    DealerWinKey = Keyword.intern(null, "dealer-win?");
    BombMultiplierKey = Keyword.intern(null, "bomb-multiplier");
    WinnerSeatIdKey = Keyword.intern(null, "winner-seat-id");
    PlayerScoresKey = Keyword.intern(null, "player-scores");
    DdzWinnerSeatIdVar = RT.var("nornerio.integrated-client.legacy-game", "ddz-winner-seat-id");
    HashMapFn = RT.var("clojure.core", "hash-map");
    BoolIntToBoolFn = RT.var("nornerio.integrated-client.legacy-game", "bool-int->bool");
    NextFn = RT.var("clojure.core", "next");
    MapFn = RT.var("clojure.core", "map");
    ApplyFn = RT.var("clojure.core", "apply");
    SafeParseLongFn = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
    FirstFn = RT.var("clojure.core", "first");
    SeqFn = RT.var("clojure.core", "seq");
    }

  public DdzWinFanParser() {
    }

  /// <summary>
  /// Skips the name and the next field, then parses every remaining field with safe-parse-long and
  /// reads them in fixed order: dealer seat, dealer-win flag, asked score, spring multiplier, bomb
  /// multiplier, then key/value pairs of player scores.
  /// </summary>
  public override APersistentMap invokeTyped(object gameType, object mySeatId, object p__24145) {
    object message = p__24145;
    ISeq fields = (ISeq)((IFn)SeqFn.getRawRoot()).invoke(message);
    object messageName = ((IFn)FirstFn.getRawRoot()).invoke((object)fields);
    ISeq afterName = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)fields);
    object unusedField = ((IFn)FirstFn.getRawRoot()).invoke((object)afterName);
    ISeq rawValues = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterName);
    // map is lazy, so each field is parsed only when first or next reaches it.
    object values = ((IFn)MapFn.getRawRoot()).invoke(SafeParseLongFn.getRawRoot(), (object)rawValues);
    ISeq valueSeq = (ISeq)((IFn)SeqFn.getRawRoot()).invoke(values);
    object dealerSeatId = ((IFn)FirstFn.getRawRoot()).invoke((object)valueSeq);
    ISeq afterDealerSeat = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)valueSeq);
    object dealerWinInt = ((IFn)FirstFn.getRawRoot()).invoke((object)afterDealerSeat);
    ISeq afterDealerWin = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterDealerSeat);
    object askedScore = ((IFn)FirstFn.getRawRoot()).invoke((object)afterDealerWin);
    ISeq afterAskedScore = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterDealerWin);
    object springMultiplier = ((IFn)FirstFn.getRawRoot()).invoke((object)afterAskedScore);
    ISeq afterSpring = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterAskedScore);
    object bombMultiplier = ((IFn)FirstFn.getRawRoot()).invoke((object)afterSpring);
    ISeq scoreValues = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterSpring);
    // apply hash-map pairs the remaining values as seat/score, e.g. 0 10 1 -5 2 -5 gives {0 10, 1
    // -5, 2 -5}. It needs an even count, because hash-map rejects an odd number of arguments; a
    // later duplicate seat overwrites an earlier one.
    object player_scores = ((IFn)ApplyFn.getRawRoot()).invoke(HashMapFn.getRawRoot(), (object)scoreValues);
    // The flag stays an integer until this point; the bool-int->bool result is passed to
    // ddz-winner-seat-id and stored.
    object dealer_win = ((IFn)BoolIntToBoolFn.getRawRoot()).invoke(dealerWinInt);
    // The winner depends on the local seat, which is why parse-win-fan-message carries mySeatId.
    object winner_seat_id = ((IFn)DdzWinnerSeatIdVar.getRawRoot()).invoke(mySeatId, dealerSeatId, dealer_win);
    // Example: values 1 0 3 1 2 give dealer seat 1, flag 0 converted by bool-int->bool, asked
    // score 3, spring multiplier 1 and bomb multiplier 2, all under the keys below.
    return (APersistentMap)RT.mapUniqueKeys(DealerSeatIdKey, dealerSeatId, DealerWinKey, dealer_win, WinnerSeatIdKey, winner_seat_id, AskedScoreKey, askedScore, SpringMultiplierKey, springMultiplier, BombMultiplierKey, bombMultiplier, PlayerScoresKey, player_scores);
    }

  public override object invoke(object gameType, object mySeatId, object p__24145) {
    return invokeTyped(gameType, mySeatId, p__24145);
    }

  public override bool HasArity(int n) {
    switch (n) {
      case 3: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
public static class legacy_game_expr_20 {
  public static void eval() {
    ((MultiFn)RT.var("nornerio.integrated-client.legacy-game", "parse-win-fan-message").getRawRoot()).addMethod(Keyword.intern(null, "ddz"), ((IFn)(new DdzWinFanParser())));
    }
  }
}

/// <summary>
/// Parses one player's ";"-separated win info string into a map. PdkWinFanParser uses it once for
/// each info field.
/// </summary>
public class WinFanInfoParser : AFunction {
  internal static Keyword WinMultiplierKey, BaoPaiKey, SumCardCountKey, SeatIdKey, CardCountKey;
  internal static Var NthFn, BoolIntToBoolFn, MapFn, SafeParseLongFn, SplitFn;
  static WinFanInfoParser() {
    WinMultiplierKey = Keyword.intern(null, "win-multiplier");
    BaoPaiKey = Keyword.intern(null, "bao-pai?");
    SumCardCountKey = Keyword.intern(null, "sum-card-count");
    SeatIdKey = Keyword.intern(null, "seat-id");
    CardCountKey = Keyword.intern(null, "card-count");
    NthFn = RT.var("clojure.core", "nth");
    BoolIntToBoolFn = RT.var("nornerio.integrated-client.legacy-game", "bool-int->bool");
    MapFn = RT.var("clojure.core", "map");
    SafeParseLongFn = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
    SplitFn = RT.var("clojure.string", "split");
    }

  public WinFanInfoParser() {
    }

  public override APersistentMap invokeTyped(object data_string) {
    // Splits on ";" and lazily parses each piece, e.g. "2;5;3;1;12" gives 2 5 3 1 12.
    object data_int_seq = ((IFn)MapFn.getRawRoot()).invoke(SafeParseLongFn.getRawRoot(), (object)((IFn)SplitFn.getRawRoot()).invoke(data_string, (object)(new Regex(";"))));
    // nth with a nil default means a string with fewer than five pieces gives nil for the missing
    // positions; extra pieces are ignored.
    object seat_id = ((IFn)NthFn.getRawRoot()).invoke(data_int_seq, (object)0L, (object)null);
    object card_count = ((IFn)NthFn.getRawRoot()).invoke(data_int_seq, (object)1L, (object)null);
    object win_multiplier = ((IFn)NthFn.getRawRoot()).invoke(data_int_seq, (object)2L, (object)null);
    object bao_pai = ((IFn)NthFn.getRawRoot()).invoke(data_int_seq, (object)3L, (object)null);
    object sum_card_count = ((IFn)NthFn.getRawRoot()).invoke(data_int_seq, (object)4L, (object)null);
    // From the example above: seat 2, card-count 5, win-multiplier 3, bao-pai? from bool-int->bool
    // of 1, sum-card-count 12.
    return (APersistentMap)RT.mapUniqueKeys(SeatIdKey, seat_id, CardCountKey, card_count, WinMultiplierKey, win_multiplier, BaoPaiKey, ((IFn)BoolIntToBoolFn.getRawRoot()).invoke(bao_pai), SumCardCountKey, sum_card_count);
    }

  public override object invoke(object data_string) {
    return invokeTyped(data_string);
    }

  public override bool HasArity(int n) {
    switch (n) {
      case 1: return true;
      }

    return false;
    }

  }
/// <summary>
/// :pdk method of parse-win-fan-message, also reached for :pdk15 through the dispatch function.
/// </summary>
public class PdkWinFanParser : AFunction {
  internal static Keyword StartLineKey, SourceSpanKey, EndColumnKey, WinMultiplierKey, BaoPaiKey, SumCardCountKey, ColumnKey, LineKey, SeatIdKey, EndLineKey, StartColumnKey, PlayerWinFanInfosKey, WinnerSeatIdKey, CardCountKey;
  internal static Var NthFn, BoolIntToBoolFn, NextFn, MapFn, SafeParseLongFn, SplitFn, FirstFn, SeqFn;
  static PdkWinFanParser() {
    StartLineKey = Keyword.intern(null, "start-line");
    SourceSpanKey = Keyword.intern(null, "source-span");
    EndColumnKey = Keyword.intern(null, "end-column");
    WinMultiplierKey = Keyword.intern(null, "win-multiplier");
    BaoPaiKey = Keyword.intern(null, "bao-pai?");
    SumCardCountKey = Keyword.intern(null, "sum-card-count");
    ColumnKey = Keyword.intern(null, "column");
    LineKey = Keyword.intern(null, "line");
    SeatIdKey = Keyword.intern(null, "seat-id");
    EndLineKey = Keyword.intern(null, "end-line");
    StartColumnKey = Keyword.intern(null, "start-column");
    PlayerWinFanInfosKey = Keyword.intern(null, "player-win-fan-infos");
    WinnerSeatIdKey = Keyword.intern(null, "winner-seat-id");
    CardCountKey = Keyword.intern(null, "card-count");
    NthFn = RT.var("clojure.core", "nth");
    BoolIntToBoolFn = RT.var("nornerio.integrated-client.legacy-game", "bool-int->bool");
    NextFn = RT.var("clojure.core", "next");
    MapFn = RT.var("clojure.core", "map");
    SafeParseLongFn = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
    SplitFn = RT.var("clojure.string", "split");
    FirstFn = RT.var("clojure.core", "first");
    SeqFn = RT.var("clojure.core", "seq");
    }

  public PdkWinFanParser() {
    }

  /// <summary>
  /// Field order: name, one skipped field, winner seat string, then one info string per player.
  /// </summary>
  public override APersistentMap invokeTyped(object gameType, object mySeatId, object p__24189) {
    object message = p__24189;
    ISeq fields = (ISeq)((IFn)SeqFn.getRawRoot()).invoke(message);
    object messageName = ((IFn)FirstFn.getRawRoot()).invoke((object)fields);
    ISeq afterName = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)fields);
    object unusedField = ((IFn)FirstFn.getRawRoot()).invoke((object)afterName);
    ISeq afterUnused = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterName);
    // The winner seat is still a string here; it is parsed only when the result map is built.
    object winner_seat_id = ((IFn)FirstFn.getRawRoot()).invoke((object)afterUnused);
    ISeq infoStrings = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterUnused);
    // Each remaining field goes through a new WinFanInfoParser, whose metadata only records its
    // source position. map is lazy, so a malformed info string fails only when the sequence is
    // consumed, not inside this method.
    object player_win_fan_infos_list = ((IFn)MapFn.getRawRoot()).invoke((object)((IObj)(new WinFanInfoParser())).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(LineKey, 197, ColumnKey, 29, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 197, StartColumnKey, 29, EndLineKey, 204, EndColumnKey, 66))), (object)infoStrings);
    // Result: {:winner-seat-id n :player-win-fan-infos (info-map ...)}, with the infos in message
    // order.
    return (APersistentMap)RT.mapUniqueKeys(WinnerSeatIdKey, ((IFn)(SafeParseLongFn.getRawRoot())).invoke(winner_seat_id), PlayerWinFanInfosKey, player_win_fan_infos_list);
    }

  public override object invoke(object gameType, object mySeatId, object p__24189) {
    return invokeTyped(gameType, mySeatId, p__24189);
    }

  public override bool HasArity(int n) {
    switch (n) {
      case 3: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
public static class legacy_game_expr_21 {
  public static void eval() {
    ((MultiFn)RT.var("nornerio.integrated-client.legacy-game", "parse-win-fan-message").getRawRoot()).addMethod(Keyword.intern(null, "pdk"), ((IFn)(new PdkWinFanParser())));
    }
  }
}

/// <summary>
/// Effect for the "&lt;sg_Win_Fan&gt;" message: stores the game-specific win summary on the synced
/// game entity.
/// </summary>
public class WinFanEffect : AFunction {
  internal static Keyword DbKvKey, SyncingLegacyGameKey, WinFanKey, EntityIdKey, GameTypeKey, SelfSeatIdKey, DbTxKey;
  internal static Var IsSeqFn, ParseWinFanMessageFn, SeqFn;
  static WinFanEffect() {
    DbKvKey = Keyword.intern(null, "db-kv");
    SyncingLegacyGameKey = Keyword.intern(null, "syncing-legacy-game");
    WinFanKey = Keyword.intern(null, "win-fan");
    EntityIdKey = Keyword.intern(null, "entity-id");
    GameTypeKey = Keyword.intern(null, "game-type");
    SelfSeatIdKey = Keyword.intern(null, "self-seat-id");
    DbTxKey = Keyword.intern(null, "db-tx");
    IsSeqFn = RT.var("clojure.core", "seq?");
    ParseWinFanMessageFn = RT.var("nornerio.integrated-client.legacy-game", "parse-win-fan-message");
    SeqFn = RT.var("clojure.core", "seq");
    }

  public WinFanEffect() {
    }

  /// <summary>
  /// Uses the same context handling as HandCardsEffect, but also reads the synced game value and
  /// the local seat id from the context.
  /// </summary>
  public override APersistentMap invokeTyped(object p__24226, object message) {
    object context = p__24226;
    object isSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(context);
    object contextMap = ((isSeq is Boolean) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)context)) : context;
    object dbKv = RT.get(contextMap, (object)DbKvKey);
    object syncingGame = RT.get(contextMap, (object)SyncingLegacyGameKey);
    object seat_id = RT.get(contextMap, (object)SelfSeatIdKey);
    object entity_id = ((IFn)dbKv).invoke((object)SyncingLegacyGameKey);
    // (:game-type syncingGame) supplies the dispatch value, so a nil syncing game gives nil and
    // falls to the :default method, which stores nil under :win-fan. Calling the keyword looks it
    // up in the map.
    return (APersistentMap)RT.mapUniqueKeys(DbTxKey, RT.vector(RT.mapUniqueKeys(EntityIdKey, entity_id, WinFanKey, ((IFn)ParseWinFanMessageFn.getRawRoot()).invoke(((IFn)GameTypeKey).invoke(syncingGame), seat_id, message))));
    }

  public override object invoke(object p__24226, object message) {
    return invokeTyped(p__24226, message);
    }

  /// <summary>
  /// Only the (context, message) form is supported, matching the other message-&gt;effect methods.
  /// </summary>
  public override bool HasArity(int n) {
    switch (n) {
      case 2: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
public static class legacy_game_expr_22 {
  public static void eval() {
    ((MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod("<sg_Win_Fan>", ((IFn)(new WinFanEffect())));
    }
  }
}

/// <summary>
/// Effect for the "&lt;sg_Win_MoneyChange&gt;" message: stores every player's money change on the
/// synced game entity.
/// </summary>
public class WinMoneyChangeEffect : AFunction {
  internal static Keyword DbKvKey, SyncingLegacyGameKey, EntityIdKey, WinMoneyChangeKey, DbTxKey;
  internal static Var NextFn, IsSeqFn, MapFn, SafeParseLongFn, FirstFn, SeqFn;
  static WinMoneyChangeEffect() {
    DbKvKey = Keyword.intern(null, "db-kv");
    SyncingLegacyGameKey = Keyword.intern(null, "syncing-legacy-game");
    EntityIdKey = Keyword.intern(null, "entity-id");
    WinMoneyChangeKey = Keyword.intern(null, "win-money-change");
    DbTxKey = Keyword.intern(null, "db-tx");
    NextFn = RT.var("clojure.core", "next");
    IsSeqFn = RT.var("clojure.core", "seq?");
    MapFn = RT.var("clojure.core", "map");
    SafeParseLongFn = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
    FirstFn = RT.var("clojure.core", "first");
    SeqFn = RT.var("clojure.core", "seq");
    }

  public WinMoneyChangeEffect() {
    }

  /// <summary>
  /// Skips the name and one field, then keeps all remaining fields in message order. There are no
  /// keys per seat, so position in the list is the only link to a player.
  /// </summary>
  public override APersistentMap invokeTyped(object p__24244, object p__24245) {
    object context = p__24244;
    object isSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(context);
    object contextMap = ((isSeq is Boolean) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((object)(ISeq)context)) : context;
    object dbKv = RT.get(contextMap, (object)DbKvKey);
    object message = p__24245;
    ISeq fields = (ISeq)((IFn)SeqFn.getRawRoot()).invoke(message);
    object messageName = ((IFn)FirstFn.getRawRoot()).invoke((object)fields);
    ISeq afterName = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)fields);
    object unusedField = ((IFn)FirstFn.getRawRoot()).invoke((object)afterName);
    ISeq rawChanges = (ISeq)((IFn)NextFn.getRawRoot()).invoke((object)afterName);
    // Lazy parse of each field, e.g. "30" "-10" "-20" gives (30 -10 -20); a message with no fields
    // after the first two gives an empty sequence.
    object moneyChanges = ((IFn)MapFn.getRawRoot()).invoke(SafeParseLongFn.getRawRoot(), (object)rawChanges);
    object entityId = ((IFn)dbKv).invoke((object)SyncingLegacyGameKey);
    // Result shape: {:db-tx [{:entity-id e :win-money-change (n ...)}]}.
    return (APersistentMap)RT.mapUniqueKeys(DbTxKey, RT.vector(RT.mapUniqueKeys(EntityIdKey, entityId, WinMoneyChangeKey, moneyChanges)));
    }

  public override object invoke(object p__24244, object p__24245) {
    return invokeTyped(p__24244, p__24245);
    }

  public override bool HasArity(int n) {
    switch (n) {
      case 2: return true;
      }

    return false;
    }

  }
namespace nornerio.integrated_client {
/// <summary>
/// Registers the money-change effect under its string message name, alongside the other
/// message-&gt;effect methods.
/// </summary>
public static class legacy_game_expr_23 {
  public static void eval() {
    ((MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod("<sg_Win_MoneyChange>", ((IFn)(new WinMoneyChangeEffect())));
    }
  }
}
