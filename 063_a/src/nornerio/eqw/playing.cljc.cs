/*
 * Implements round and card-play rule checks as Clojure function objects in the
 * nornerio.eqw.playing namespace. Most of them are bound to a namespace Var by a matching Define
 * method, which also attaches arglists, doc and source-position metadata. Each function interns
 * the Vars it needs once, in its static initializer, and reads their current root on every call,
 * so rebinding a Var later changes behavior without rebuilding these objects. The round queries
 * build on one another: leader-move and round-finish? read the effective moves of a round's
 * :moves, first-in-round? calls round-finish?, and cards-count-invalid? calls first-in-round? and
 * leader-move, so those Vars must be bound before the later ones are invoked. The remaining
 * functions search other players' hands for cards that beat a given group, using small closure
 * objects that each capture a predicate and one argument.
 */
using Magic;
using System;
using System.Collections;
using RT = clojure.lang.RT;
using Util = clojure.lang.Util;

/// <summary>
/// leader-move: takes a round value and returns the first element of effective-moves applied to the
/// round's :moves, or nil when that result is empty or nil.
/// </summary>
public class LeaderMoveFunction : clojure.lang.AFunction
{
  /// <summary>
  /// The static constructor runs __init0, so the keyword and Var fields are set before any invoke
  /// reads them.
  /// </summary>
  static LeaderMoveFunction()
  {
    __init0();
  }

  public LeaderMoveFunction() { }

  /// <summary>
  /// These are interned once, but each call dereferences the Vars with getRawRoot, so a new root
  /// bound to effective-moves or to a core function takes effect on the next call.
  /// </summary>
  internal static clojure.lang.Keyword MovesKey;
  internal static clojure.lang.Var EffectiveMovesVar;
  internal static clojure.lang.Var FirstVar;
  internal static clojure.lang.Var SeqVar;
  internal static clojure.lang.Var IsSeqVar;

  public override object invoke(object roundArg)
  {
    object round = roundArg;
    // This is map destructuring of the argument. A seq, such as the list (:moves [a b]), becomes a
    // hash map built from its alternating key and value items, giving {:moves [a b]}. Any other
    // value, including a map or nil, is used as is.
    object isSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(round);
    object roundMap = RT.booleanCast(isSeq) ?
      clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) round)) :
      (object) round;
    // RT.get yields nil when the key is absent or the round is nil, and effective-moves then
    // receives nil.
    object moves = RT.get(roundMap, MovesKey);
    // first of an empty or nil sequence is nil, so a round without effective moves gives nil
    // rather than an error.
    return ((clojure.lang.IFn) FirstVar.getRawRoot()).invoke(((clojure.lang.IFn) EffectiveMovesVar.getRawRoot()).invoke(moves));
  }

  /// <summary>
  /// Only arity 1 is reported as supported, matching the single invoke override. Calls with other
  /// arities reach the AFunction defaults.
  /// </summary>
  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    MovesKey =
      clojure.lang.Keyword.intern(null, "moves");
    EffectiveMovesVar =
      RT.var("nornerio.eqw.playing", "effective-moves");
    FirstVar =
      RT.var("clojure.core", "first");
    SeqVar =
      RT.var("clojure.core", "seq");
    IsSeqVar =
      RT.var("clojure.core", "seq?");
  }
}
namespace nornerio.eqw
{
  public static class playing_expr_11
  {
    public static void DefineLeaderMove()
    {
      // RT.var interns the Var leader-move, creating it if absent. bindRoot then installs a fresh
      // LeaderMoveFunction as its root, so any code that resolves the Var by name reaches this
      // function.
      clojure.lang.Var leaderMove = RT.var("nornerio.eqw.playing", "leader-move");
      leaderMove.bindRoot(new LeaderMoveFunction());
      // The metadata describes the Clojure-level signature: a single parameter destructured as
      // {:keys [moves]}, plus a doc string and position entries. None of it affects what invoke
      // returns.
      leaderMove.setMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        clojure.lang.Keyword.intern(null, "arglists"),
        clojure.lang.PersistentList.create((IList) new object[]
        {
          RT.vector(
            RT.mapUniqueKeys(
              clojure.lang.Keyword.intern(null, "keys"),
              RT.vector(clojure.lang.Symbol.intern(null, "moves"))))
        }),
        clojure.lang.Keyword.intern(null, "doc"), "从 current-round 的 moves 中取第一个有效出牌 move",
        clojure.lang.Keyword.intern(null, "source-span"),
        RT.mapUniqueKeys(
          clojure.lang.Keyword.intern(null, "start-line"), 130,
          clojure.lang.Keyword.intern(null, "start-column"), 2,
          clojure.lang.Keyword.intern(null, "end-line"), 133,
          clojure.lang.Keyword.intern(null, "end-column"), 35),
        clojure.lang.Keyword.intern(null, "column"), 2,
        clojure.lang.Keyword.intern(null, "line"), 130,
        clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
    }
  }
}
/// <summary>
/// round-finish?: compares, with clojure.core/=, the count of effective moves in the round's :moves
/// with players-num. For example, 4 effective moves with players-num 4 gives true, and 3 gives
/// false.
/// </summary>
public class RoundFinishedFunction : clojure.lang.AFunction
{
  static RoundFinishedFunction()
  {
    __init0();
  }

  public RoundFinishedFunction() { }

  internal static clojure.lang.Keyword MovesKey;
  internal static clojure.lang.Var EffectiveMovesVar;
  internal static clojure.lang.Var SeqVar;
  internal static clojure.lang.Var CountVar;
  internal static clojure.lang.Var EqualsVar;
  internal static clojure.lang.Var IsSeqVar;

  /// <summary>
  /// players-num goes straight to =, so a nil or non-numeric value makes the result false for any
  /// round.
  /// </summary>
  public override object invoke(object roundArg, object playersNum)
  {
    object round = roundArg;
    object isSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(round);
    object roundMap = RT.booleanCast(isSeq) ?
      clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) round)) :
      (object) round;
    // The same seq-to-map destructuring as leader-move is applied before :moves is read.
    object moves = RT.get(roundMap, MovesKey);
    // RT.count of nil is 0, so a round with missing or empty moves counts as finished only when
    // players-num is 0.
    return
      ((clojure.lang.IFn) EqualsVar.getRawRoot()).
        invoke(
          RT.count(((clojure.lang.IFn) EffectiveMovesVar.getRawRoot()).invoke(moves)), playersNum);
  }

  public override bool HasArity(int arity)
  {
    if (arity != 2)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    MovesKey =
      clojure.lang.Keyword.intern(null, "moves");
    EffectiveMovesVar =
      RT.var("nornerio.eqw.playing", "effective-moves");
    SeqVar =
      RT.var("clojure.core", "seq");
    CountVar =
      RT.var("clojure.core", "count");
    EqualsVar =
      RT.var("clojure.core", "=");
    IsSeqVar =
      RT.var("clojure.core", "seq?");
  }
}
namespace nornerio.eqw
{
  public static class playing_expr_13
  {
    public static void DefineRoundFinished()
    {
      // Binds round-finish? to a new instance. first-in-round? resolves this same Var at call
      // time.
      clojure.lang.Var roundFinished = RT.var("nornerio.eqw.playing", "round-finish?");
      roundFinished.bindRoot(new RoundFinishedFunction());
      // The arglists record two parameters: the destructured round map and players-num.
      roundFinished.setMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        clojure.lang.Keyword.intern(null, "arglists"),
        clojure.lang.PersistentList.create((IList) new object[]
        {
          RT.vector(
            RT.mapUniqueKeys(
              clojure.lang.Keyword.intern(null, "keys"),
              RT.vector(clojure.lang.Symbol.intern(null, "moves"))),
            clojure.lang.Symbol.intern(null, "players-num"))
        }),
        clojure.lang.Keyword.intern(null, "doc"), "回合是否结束",
        clojure.lang.Keyword.intern(null, "source-span"),
        RT.mapUniqueKeys(
          clojure.lang.Keyword.intern(null, "start-line"), 145,
          clojure.lang.Keyword.intern(null, "start-column"), 2,
          clojure.lang.Keyword.intern(null, "end-line"), 148,
          clojure.lang.Keyword.intern(null, "end-column"), 51),
        clojure.lang.Keyword.intern(null, "column"), 2,
        clojure.lang.Keyword.intern(null, "line"), 145,
        clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
    }
  }
}
/// <summary>
/// first-in-round?: a round is at its first play when it has no effective moves yet, or when every
/// player has already moved and round-finish? holds.
/// </summary>
public class FirstInRoundFunction : clojure.lang.AFunction
{
  static FirstInRoundFunction()
  {
    __init0();
  }

  public FirstInRoundFunction() { }

  internal static clojure.lang.Keyword MovesKey;
  internal static clojure.lang.Var EffectiveMovesVar;
  internal static clojure.lang.Var RoundFinishedVar;
  internal static clojure.lang.Var SeqVar;
  internal static clojure.lang.Var IsSeqVar;
  internal static clojure.lang.Var EmptyVar;

  public override object invoke(object roundArg, object playersNum)
  {
    object round = roundArg;
    object isSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(round);
    object roundMap = RT.booleanCast(isSeq) ?
      clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) round)) :
      (object) round;
    // wholeRound is the :as binding. It holds the destructured map rather than the raw argument,
    // so round-finish? receives a map even when the caller passed a seq.
    object wholeRound = roundMap;
    object moves = RT.get(roundMap, MovesKey);
    // empty? is true for nil, so a round whose :moves is missing, or whose effective moves are
    // nil, counts as a first play.
    object noMoves =
      ((clojure.lang.IFn) EmptyVar.getRawRoot()).
        invoke(((clojure.lang.IFn) EffectiveMovesVar.getRawRoot()).invoke(moves));
    // This is or semantics. A truthy noMoves is returned as is; otherwise the result is whatever
    // round-finish? returns. With players-num 4: 0 effective moves gives true, 4 gives true
    // through round-finish?, and 2 gives false.
    object @or = noMoves;
    return
      RT.booleanCast(@or) ?
        (object) noMoves :
        ((clojure.lang.IFn) RoundFinishedVar.getRawRoot()).invoke(wholeRound, playersNum);
  }

  public override bool HasArity(int arity)
  {
    if (arity != 2)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    MovesKey = clojure.lang.Keyword.intern(null, "moves");
    EffectiveMovesVar = RT.var("nornerio.eqw.playing", "effective-moves");
    // round-finish? is called through its Var, so the call fails if that Var has no root bound
    // yet.
    RoundFinishedVar = RT.var("nornerio.eqw.playing", "round-finish?");
    SeqVar = RT.var("clojure.core", "seq");
    IsSeqVar = RT.var("clojure.core", "seq?");
    EmptyVar = RT.var("clojure.core", "empty?");
  }
}
namespace nornerio.eqw
{
  public static class playing_expr_14
  {
    public static void DefineFirstInRound()
    {
      // Binds first-in-round? to a new instance. Its arglists show the {:keys [moves] :as round}
      // form together with players-num.
      clojure.lang.Var firstInRound = RT.var("nornerio.eqw.playing", "first-in-round?");
      firstInRound.bindRoot(new FirstInRoundFunction());
      firstInRound.setMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        clojure.lang.Keyword.intern(null, "arglists"),
        clojure.lang.PersistentList.create((IList) new object[]
        {
          RT.vector(
            RT.mapUniqueKeys(
              clojure.lang.Keyword.intern(null, "keys"),
              RT.vector(clojure.lang.Symbol.intern(null, "moves")),
              clojure.lang.Keyword.intern(null, "as"),
              clojure.lang.Symbol.intern(null, "round")),
            clojure.lang.Symbol.intern(null, "players-num"))
        }),
        clojure.lang.Keyword.intern(null, "doc"), "是否是回合先手出牌",
        clojure.lang.Keyword.intern(null, "source-span"),
        RT.mapUniqueKeys(
          clojure.lang.Keyword.intern(null, "start-line"), 150,
          clojure.lang.Keyword.intern(null, "start-column"), 2,
          clojure.lang.Keyword.intern(null, "end-line"), 154,
          clojure.lang.Keyword.intern(null, "end-column"), 42),
        clojure.lang.Keyword.intern(null, "column"), 2,
        clojure.lang.Keyword.intern(null, "line"), 150,
        clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
    }
  }
}
/// <summary>
/// cards-count-invalid?: returns nil when a move's card count is acceptable and the keyword
/// :cards-count-invalid otherwise. The count is not checked when the move is the first play of the
/// round.
/// </summary>
public class CardsCountInvalidFunction : clojure.lang.AFunction
{
  static CardsCountInvalidFunction()
  {
    __init0();
  }

  public CardsCountInvalidFunction() { }

  internal static clojure.lang.Keyword CardsCountInvalidKey;
  internal static clojure.lang.Keyword CurrentRoundKey;
  internal static clojure.lang.Keyword CardsKey;
  internal static clojure.lang.Keyword PlayersNumKey;
  internal static clojure.lang.Var LeaderMoveVar;
  internal static clojure.lang.Var SeqVar;
  internal static clojure.lang.Var FirstInRoundVar;
  internal static clojure.lang.Var CountVar;
  internal static clojure.lang.Var EqualsVar;
  internal static clojure.lang.Var IsSeqVar;

  public override object invoke(object gameArg, object moveArg)
  {
    object game = gameArg;
    // The game and the move are destructured separately, using the same seq-to-map rule.
    // :current-round and :players-num come from the game, and :cards from the move.
    object gameIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(game);
    object gameMap =
      RT.booleanCast(gameIsSeq) ?
        clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).
          invoke((clojure.lang.ISeq) game)) :
        (object) game;
    object currentRound = RT.get(gameMap, CurrentRoundKey);
    object playersNum = RT.get(gameMap, PlayersNumKey);
    object move = moveArg;
    object moveIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(move);
    object moveMap =
      RT.booleanCast(moveIsSeq) ?
        clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).
          invoke((clojure.lang.ISeq) move)) :
        (object) move;
    object cards = RT.get(moveMap, CardsKey);
    // first-in-round? receives the current round and the player count read from the game map.
    object firstInRound = ((clojure.lang.IFn) FirstInRoundVar.getRawRoot()).invoke(currentRound, playersNum);
    // When the move is not the first play, it must have exactly as many cards as the :cards of
    // leader-move. The keyword is called as a lookup function, so a nil leader move gives count 0.
    // For example, a leading move of 2 cards and a move of 3 gives False; a move of 2 gives True.
    object countValid =
      RT.booleanCast(firstInRound) ?
        (object) firstInRound :
        RT.count(cards) == RT.count(((clojure.lang.IFn) CardsKey).
          invoke(((clojure.lang.IFn) LeaderMoveVar.getRawRoot()).invoke(currentRound))) ?
          Constants.True :
          Constants.False;
    // The result is inverted: a valid count gives nil and an invalid one gives the truthy keyword,
    // so callers can use the result directly as an error reason.
    return
      RT.booleanCast(countValid) ?
        null :
        (object) CardsCountInvalidKey;
  }

  public override bool HasArity(int arity)
  {
    if (arity != 2)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    CardsCountInvalidKey = clojure.lang.Keyword.intern(null, "cards-count-invalid");
    CurrentRoundKey = clojure.lang.Keyword.intern(null, "current-round");
    CardsKey = clojure.lang.Keyword.intern(null, "cards");
    PlayersNumKey = clojure.lang.Keyword.intern(null, "players-num");
    LeaderMoveVar = RT.var("nornerio.eqw.playing", "leader-move");
    SeqVar = RT.var("clojure.core", "seq");
    FirstInRoundVar = RT.var("nornerio.eqw.playing", "first-in-round?");
    CountVar = RT.var("clojure.core", "count");
    EqualsVar = RT.var("clojure.core", "=");
    IsSeqVar = RT.var("clojure.core", "seq?");
  }
}
namespace nornerio.eqw
{
  public static class playing_expr_16
  {
    public static void DefineCardsCountInvalid()
    {
      // Binds cards-count-invalid? to a new instance.
      clojure.lang.Var cardsCountInvalid = RT.var("nornerio.eqw.playing", "cards-count-invalid?");
      cardsCountInvalid.bindRoot(new CardsCountInvalidFunction());
      // :private true marks the Var as private to its namespace. The arglists destructure the game
      // and the move as two separate maps.
      cardsCountInvalid.setMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        clojure.lang.Keyword.intern(null, "private"), Constants.True,
        clojure.lang.Keyword.intern(null, "arglists"),
        clojure.lang.PersistentList.create((IList) new object[]
        {
          RT.vector(
            RT.mapUniqueKeys(
              clojure.lang.Keyword.intern(null, "keys"),
              RT.vector(
                clojure.lang.Symbol.intern(null, "current-round"),
                clojure.lang.Symbol.intern(null, "players-num"))),
            RT.mapUniqueKeys(
              clojure.lang.Keyword.intern(null, "keys"),
              RT.vector(clojure.lang.Symbol.intern(null, "cards"))))
        }),
        clojure.lang.Keyword.intern(null, "doc"), "检查出牌的数量是否不合法，先手出牌时不检查数量",
        clojure.lang.Keyword.intern(null, "source-span"),
        RT.mapUniqueKeys(
          clojure.lang.Keyword.intern(null, "start-line"), 168,
          clojure.lang.Keyword.intern(null, "start-column"), 2,
          clojure.lang.Keyword.intern(null, "end-line"), 173,
          clojure.lang.Keyword.intern(null, "end-column"), 27),
        clojure.lang.Keyword.intern(null, "column"), 2,
        clojure.lang.Keyword.intern(null, "line"), 168,
        clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
    }
  }
}
/// <summary>
/// A one-argument closure that calls Function with the received item first and the captured
/// SecondArg second, i.e. (Function item SecondArg).
/// </summary>
public class SecondArgBinding : clojure.lang.AFunction
{
  public SecondArgBinding() { }

  internal object Function;
  internal object SecondArg;

  public override object invoke(object cards)
  {
    return ((clojure.lang.IFn) Function).invoke(cards, SecondArg);
  }

  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }
}
/// <summary>
/// smaller-cards?: finds the cards in cards-2 of the same type as cards-1, then returns true if any
/// of them satisfies f-beat? against cards-1. It also implements the typed Function interface, so
/// callers can obtain an unboxed bool through invokeTyped.
/// </summary>
public class SmallerCardsFunction : clojure.lang.AFunction, Function<bool, object, object, object, object, object>
{
  static SmallerCardsFunction()
  {
    __init0();
  }

  public SmallerCardsFunction() { }

  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Var SomeVar;

  public virtual bool invokeTyped(object cardsType, object findCardsByType, object beat, object cards1,
    object cards2)
  {
    // clojure.core/some is read at call time, and a new closure is built on each call so that it
    // captures this call's beat and cards1.
    clojure.lang.IFn some = (clojure.lang.IFn) SomeVar.getRawRoot();
    SecondArgBinding beatsCards1 = new SecondArgBinding();
    beatsCards1.Function = beat;
    beatsCards1.SecondArg = cards1;
    // some stops at the first truthy result of beat(candidate, cards1), and booleanCast turns its
    // nil into false when no candidate exists or none beats. For example, if cards-type of cards-1
    // names a pair type and one pair found in cards-2 makes beat? truthy, the result is true.
    // withMeta only attaches position metadata to the closure.
    return RT.booleanCast(some.invoke(
      beatsCards1.withMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        LineKey, 186,
        ColumnKey, 15,
        SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 186, StartColumnKey, 15, EndLineKey, 186, EndColumnKey, 50))),
      ((clojure.lang.IFn) findCardsByType).invoke(cards2, ((clojure.lang.IFn) cardsType).invoke(cards1))));
  }

  /// <summary>
  /// The object entry point boxes the typed result into the shared Constants.True or
  /// Constants.False instances.
  /// </summary>
  public override object invoke(object cardsType, object findCardsByType, object beat, object cards1,
    object cards2)
  {
    return
      invokeTyped(cardsType, findCardsByType, beat, cards1, cards2) ? (object) Constants.True : (object) Constants.False;
  }

  /// <summary>
  /// Only arity 5 is reported, matching both invoke and invokeTyped.
  /// </summary>
  public override bool HasArity(int arity)
  {
    if (arity != 5)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
    EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
    ColumnKey = clojure.lang.Keyword.intern(null, "column");
    LineKey = clojure.lang.Keyword.intern(null, "line");
    EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
    StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
    SomeVar = RT.var("clojure.core", "some");
  }
}
namespace nornerio.eqw
{
  public static class playing_expr_18
  {
    public static void DefineSmallerCards()
    {
      clojure.lang.Var smallerCards = RT.var("nornerio.eqw.playing", "smaller-cards?");
      smallerCards.bindRoot(new SmallerCardsFunction());
      smallerCards.setMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        clojure.lang.Keyword.intern(null, "arglists"),
        clojure.lang.PersistentList.create((IList) new object[]
        {
          RT.vector(
            clojure.lang.Symbol.intern(null, "f-cards-type"),
            clojure.lang.Symbol.intern(null, "f-find-cards-by-type"),
            clojure.lang.Symbol.intern(null, "f-beat?"),
            clojure.lang.Symbol.intern(null, "cards-1"),
            clojure.lang.Symbol.intern(null, "cards-2"))
        }),
        clojure.lang.Keyword.intern(null, "doc"), "`cards-2` 中的同类型牌中是否有比 `cards-1` 更大的牌",
        clojure.lang.Keyword.intern(null, "source-span"),
        RT.mapUniqueKeys(
          clojure.lang.Keyword.intern(null, "start-line"), 181,
          clojure.lang.Keyword.intern(null, "start-column"), 2,
          clojure.lang.Keyword.intern(null, "end-line"), 187,
          clojure.lang.Keyword.intern(null, "end-column"), 19),
        clojure.lang.Keyword.intern(null, "column"), 2,
        clojure.lang.Keyword.intern(null, "line"), 181,
        clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
    }
  }
}
/// <summary>
/// A closure that calls Predicate with the captured tractor first and the received item second.
/// This is the reverse of SecondArgBinding's order.
/// </summary>
public class TractorBinding : clojure.lang.AFunction
{
  public TractorBinding() { }

  internal object Predicate;
  internal object tractor;

  public override object invoke(object cards)
  {
    return ((clojure.lang.IFn) Predicate).invoke(tractor, cards);
  }

  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }
}
/// <summary>
/// A per-tractor test used with some. It returns the tractor itself when SmallerCheck(tractor,
/// hand) is truthy for some hand in OtherHands, and nil otherwise.
/// </summary>
public class TractorBeatenFilter : clojure.lang.AFunction
{
  static TractorBeatenFilter()
  {
    __init0();
  }

  public TractorBeatenFilter() { }

  internal static clojure.lang.Var SomeVar;
  /// <summary>
  /// Both instance fields must be set by the creator before invoke, because invoke reads them
  /// without checks.
  /// </summary>
  internal object SmallerCheck;
  internal object OtherHands;

  public override object invoke(object tractor)
  {
    clojure.lang.IFn some = (clojure.lang.IFn) SomeVar.getRawRoot();
    TractorBinding check = new TractorBinding();
    check.Predicate = SmallerCheck;
    check.tractor = tractor;
    object beaten = some.invoke(check, OtherHands);
    // Returning the tractor instead of true lets the outer some in SmallerTractorFunction return
    // the tractor that was matched.
    return RT.booleanCast(beaten) ? tractor : null;
  }

  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    SomeVar = RT.var("clojure.core", "some");
  }
}
/// <summary>
/// smaller-tractor: given a smaller-cards? style predicate, a collection of tractors and other
/// players' hands, returns the first tractor, longest first, that some hand satisfies the predicate
/// against, or nil if none does.
/// </summary>
public class SmallerTractorFunction : clojure.lang.AFunction
{
  static SmallerTractorFunction()
  {
    __init0();
  }

  public SmallerTractorFunction() { }

  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Var SortByVar;
  internal static clojure.lang.Var GreaterVar;
  internal static clojure.lang.Var SomeVar;
  internal static clojure.lang.Var CountVar;

  public override object invoke(object smallerCards, object tractors, object othersHandCards)
  {
    clojure.lang.IFn some = (clojure.lang.IFn) SomeVar.getRawRoot();
    TractorBeatenFilter filter = new TractorBeatenFilter();
    filter.SmallerCheck = smallerCards;
    filter.OtherHands = othersHandCards;
    // sort-by with count and > orders tractors by descending length before the search. For
    // example, tractors of 4, 8 and 6 cards are tested as 8, 6, then 4, and the first one beaten
    // is returned. The metadata on the filter does not affect its behavior.
    return some.invoke(
      filter.withMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        LineKey, 209,
        ColumnKey, 15,
        SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 209, StartColumnKey, 15, EndLineKey, 210, EndColumnKey, 39))),
      ((clojure.lang.IFn) SortByVar.getRawRoot()).invoke(CountVar.getRawRoot(), GreaterVar.getRawRoot(), tractors));
  }

  public override bool HasArity(int arity)
  {
    if (arity != 3)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
    EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
    ColumnKey = clojure.lang.Keyword.intern(null, "column");
    LineKey = clojure.lang.Keyword.intern(null, "line");
    EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
    StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
    SortByVar = RT.var("clojure.core", "sort-by");
    GreaterVar = RT.var("clojure.core", ">");
    SomeVar = RT.var("clojure.core", "some");
    CountVar = RT.var("clojure.core", "count");
  }
}
namespace nornerio.eqw
{
  public static class playing_expr_20
  {
    public static void DefineSmallerTractor()
    {
      clojure.lang.Var smallerTractor = RT.var("nornerio.eqw.playing", "smaller-tractor");
      smallerTractor.bindRoot(new SmallerTractorFunction());
      smallerTractor.setMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
        clojure.lang.Keyword.intern(null, "arglists"),
        clojure.lang.PersistentList.create((IList) new object[]
        {
          RT.vector(
            clojure.lang.Symbol.intern(null, "f-smaller-cards?"),
            clojure.lang.Symbol.intern(null, "tractors"),
            clojure.lang.Symbol.intern(null, "others-hand-cards"))
        }),
        clojure.lang.Keyword.intern(null, "doc"), "找到拖拉机列表 `tractors` 中第一个无法大过所有人的拖拉机，\n   返回 nil 表示拖拉机列表中的每一个拖拉机都是所有人中最大的",
        clojure.lang.Keyword.intern(null, "source-span"),
        RT.mapUniqueKeys(
          clojure.lang.Keyword.intern(null, "start-line"), 204,
          clojure.lang.Keyword.intern(null, "start-column"), 2,
          clojure.lang.Keyword.intern(null, "end-line"), 210,
          clojure.lang.Keyword.intern(null, "end-column"), 42),
        clojure.lang.Keyword.intern(null, "column"), 2,
        clojure.lang.Keyword.intern(null, "line"), 204,
        clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
    }
  }
}
/// <summary>
/// A closure that calls Predicate with the captured pair first and the received item second.
/// </summary>
public class PairBinding : clojure.lang.AFunction
{
  public PairBinding() { }

  internal object Predicate;
  internal object pair;

  public override object invoke(object cards)
  {
    return ((clojure.lang.IFn) Predicate).invoke(pair, cards);
  }

  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }
}
/// <summary>
/// The pair counterpart of TractorBeatenFilter. It returns the pair when Predicate(pair, hand) is
/// truthy for some hand in Candidates, and nil otherwise.
/// </summary>
public class PairBeatenFilter : clojure.lang.AFunction
{
  static PairBeatenFilter()
  {
    __init0();
  }

  public PairBeatenFilter() { }

  internal static clojure.lang.Var SomeVar;
  internal object Predicate;
  internal object Candidates;

  public override object invoke(object pair)
  {
    clojure.lang.IFn some = (clojure.lang.IFn) SomeVar.getRawRoot();
    PairBinding check = new PairBinding();
    check.Predicate = Predicate;
    check.pair = pair;
    object beaten = some.invoke(check, Candidates);
    return RT.booleanCast(beaten) ? pair : null;
  }

  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    SomeVar = RT.var("clojure.core", "some");
  }
}
/// <summary>
/// Computes the sort key for a pair by applying Projection to the pair's first element, so only
/// that element decides the order.
/// </summary>
public class PairFirstSelector : clojure.lang.AFunction
{
  static PairFirstSelector()
  {
    __init0();
  }

  public PairFirstSelector() { }

  internal static clojure.lang.Var FirstVar;
  internal object Projection;

  public override object invoke(object pair)
  {
    return ((clojure.lang.IFn) Projection).invoke(((clojure.lang.IFn) FirstVar.getRawRoot()).
      invoke(pair));
  }

  public override bool HasArity(int arity)
  {
    if (arity != 1)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    FirstVar = RT.var("clojure.core", "first");
  }
}
/// <summary>
/// Takes a beat predicate, a sort-key function, the pairs and other players' hands. It returns the
/// first pair, in ascending key order of its first element, that some hand beats according to
/// beat(pair, hand), or nil when none is beaten.
/// </summary>
public class SmallerPairFinder : clojure.lang.AFunction
{
  static SmallerPairFinder()
  {
    __init0();
  }

  public SmallerPairFinder() { }

  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Var SortByVar;
  internal static clojure.lang.Var FirstVar;
  internal static clojure.lang.Var SomeVar;

  public override object invoke(object beat, object sortKey, object pairs, object othersHandCards)
  {
    clojure.lang.IFn some = (clojure.lang.IFn) SomeVar.getRawRoot();
    PairBeatenFilter filter = new PairBeatenFilter();
    filter.Predicate = beat;
    filter.Candidates = othersHandCards;
    // The filter captures beat and the other hands. The position metadata attached here does not
    // change how it is called.
    clojure.lang.IObj filterWithMeta = filter.withMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
      LineKey, 217,
      ColumnKey, 15,
      SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 217, StartColumnKey, 15, EndLineKey, 218, EndColumnKey, 33)));
    // sort-by with a single key function compares keys with compare, in ascending order, so the
    // keys must be mutually comparable. For example, pairs whose first elements have keys 9, 3 and
    // 5 are tested in the order 3, 5, 9. This is unlike smaller-tractor, which sorts longest
    // first.
    clojure.lang.IFn sortBy = (clojure.lang.IFn) SortByVar.getRawRoot();
    PairFirstSelector selector = new PairFirstSelector();
    selector.Projection = sortKey;
    return some.invoke(
      filterWithMeta,
      sortBy.invoke(
        selector.withMeta((clojure.lang.IPersistentMap) RT.mapUniqueKeys(
          LineKey, 216,
          ColumnKey, 18,
          SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 216, StartColumnKey, 18, EndLineKey, 216, EndColumnKey, 55))),
        pairs));
  }

  public override bool HasArity(int arity)
  {
    if (arity != 4)
    {
      return false;
    }
    return true;
  }

  static void __init0()
  {
    StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
    EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
    ColumnKey = clojure.lang.Keyword.intern(null, "column");
    LineKey = clojure.lang.Keyword.intern(null, "line");
    EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
    StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
    SortByVar = RT.var("clojure.core", "sort-by");
    FirstVar = RT.var("clojure.core", "first");
    SomeVar = RT.var("clojure.core", "some");
  }
}
