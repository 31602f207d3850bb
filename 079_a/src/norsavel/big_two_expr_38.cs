/*
 * Implements the state-reading functions of norsavel.big-two and a whole-hand test, and registers
 * the readers as vars with specs. Each AFunction subclass takes a game state map, reads entries
 * with interned keywords, and takes positional parts with clojure.core/nth. BigTwoDefs binds an
 * instance as a var root with [state] arglists and builds fdefs whose args are one ::state. Each
 * numbered expr class makes exactly one such call from its eval.
 */
using System.Collections;
using clojure.lang;

public partial class LastPlayCheckFunction
{
  /// <summary>
  /// True when one of the possible plays of the player at `pos` is its whole hand.
  /// </summary>
  public bool invokeTyped(object state, object pos)
  {
    // A fresh predicate is made on every call, so concurrent calls never share its Hand field.
    WholeHandPredicate wholeHand = new WholeHandPredicate();
    // The hand is computed once here and then compared against every candidate play.
    wholeHand.Hand = ((IFn)HandOfVar.getRawRoot()).invoke(state, pos);
    // booleanCast turns nil and false into false and anything else into true, so whatever the
    // function held by SomeVar returns becomes a plain bool.
    return RT.booleanCast(((IFn)SomeVar.getRawRoot()).invoke(wholeHand, ((IFn)PossiblePlaysVar.getRawRoot()).invoke(state, pos)));
  }
}

public class WholeHandPredicate : AFunction
{
  /// <summary>
  /// Set by invokeTyped before the predicate is handed on, and never changed after that.
  /// </summary>
  internal object Hand;

  public override object invoke(object play)
  {
    // Util.equiv compares by value, so a play listing the same cards as the hand matches even if
    // it is a different collection instance. A mismatch returns null, which Clojure treats as
    // false.
    return Util.equiv(Hand, play) ? (object)Magic.Constants.True : null;
  }

  public override bool HasArity(int i)
  {
    return i == 1;
  }
}

/// <summary>
/// on-table: the cards on table and the count of passes since they were played, [cards pass-cnt].
/// </summary>
public class OnTableFn : AFunction
{
  internal static Keyword OnTableKey = Keyword.intern(null, "on-table");
  internal static Keyword CardsKey = Keyword.intern(null, "cards");
  /// <summary>
  /// nth is called with a not-found of null, so a missing or short :on-table yields nil parts
  /// instead of throwing.
  /// </summary>
  internal static Var NthVar = RT.var("clojure.core", "nth");

  public override object invoke(object state)
  {
    object onTable = OnTableKey.invoke(state);
    // Example: {:on-table [{:cards C} 3]} gives [C 3], and a state with no :on-table gives [nil
    // nil]. The indices are longs, the integer type Clojure uses.
    return RT.vector(CardsKey.invoke(((IFn)NthVar.getRawRoot()).invoke(onTable, 0L, null)), ((IFn)NthVar.getRawRoot()).invoke(onTable, 1L, null));
  }

  public override bool HasArity(int i)
  {
    return i == 1;
  }
}

/// <summary>
/// on-turn: the plays of the current turn as [[cards pos] ...].
/// </summary>
public class OnTurnFn : AFunction
{
  internal static Keyword OnTurnKey = Keyword.intern(null, "on-turn");
  internal static Var MapvVar = RT.var("clojure.core", "mapv");

  public override object invoke(object state)
  {
    // A new TurnEntryFn with AsMove false maps each entry to [cards pos]. mapv always returns a
    // vector, which is empty when :on-turn is absent or empty.
    return ((IFn)MapvVar.getRawRoot()).invoke(new TurnEntryFn(), OnTurnKey.invoke(state));
  }

  public override bool HasArity(int i)
  {
    return i == 1;
  }
}

/// <summary>
/// One on-turn entry [combi pos] as [cards pos], or as the move {:act :play :pos pos :cards cards}
/// when AsMove is set.
/// </summary>
public class TurnEntryFn : AFunction
{
  internal static Keyword CardsKey = Keyword.intern(null, "cards");
  internal static Keyword ActKey = Keyword.intern(null, "act");
  internal static Keyword PlayKey = Keyword.intern(null, "play");
  internal static Keyword PosKey = Keyword.intern(null, "pos");
  internal static Var NthVar = RT.var("clojure.core", "nth");
  /// <summary>
  /// AsMove is false unless set when the instance is built, so the default output shape is the
  /// [cards pos] pair.
  /// </summary>
  internal bool AsMove;

  public override object invoke(object entry)
  {
    // The first element of an entry is a map, and only its :cards value is kept.
    object cards = CardsKey.invoke(((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null));
    object pos = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
    // Example: the entry [{:cards C} 1] becomes [C 1], or {:act :play :pos 1 :cards C} when AsMove
    // is true.
    return AsMove ? (object)RT.mapUniqueKeys(ActKey, PlayKey, PosKey, pos, CardsKey, cards) : RT.vector(cards, pos);
  }

  public override bool HasArity(int i)
  {
    return i == 1;
  }
}

/// <summary>
/// on-turn-moves: the plays of the current turn as moves [{:act :play :pos pos :cards cards} ...].
/// </summary>
public class OnTurnMovesFn : AFunction
{
  internal static Keyword OnTurnKey = Keyword.intern(null, "on-turn");
  internal static Var MapvVar = RT.var("clojure.core", "mapv");

  public override object invoke(object state)
  {
    // The object initializer sets AsMove on a new instance each call, so the instances used by
    // OnTurnFn are never affected.
    return ((IFn)MapvVar.getRawRoot()).invoke(new TurnEntryFn { AsMove = true }, OnTurnKey.invoke(state));
  }

  public override bool HasArity(int i)
  {
    return i == 1;
  }
}

/// <summary>
/// player-count: the number of players of the game.
/// </summary>
public class PlayerCountFn : AFunction
{
  internal static Var PlayerCountVar = RT.var("norsavel.big-two.state", "-player-count");

  public override object invoke(object state)
  {
    // The result of -player-count is returned unchanged; the fdef registered in big_two_expr_44
    // expects it to satisfy nat-int?.
    return ((IFn)PlayerCountVar.getRawRoot()).invoke(state);
  }

  public override bool HasArity(int i)
  {
    return i == 1;
  }
}

namespace norsavel
{
  /// <summary>The defs and fdefs of norsavel.big-two after `summary` (source lines 339-403).</summary>
  internal static class BigTwoDefs
  {
    /// <summary>
    /// Written as the :file metadata of every var that Def binds.
    /// </summary>
    const string File = "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc";

    internal static void Def(string name, object fn, string doc)
    {
      Var v = RT.var("norsavel.big-two", name);
      v.bindRoot(fn);
      // setMeta replaces the var's metadata with this map, so every var bound through Def reports
      // arglists ([state]) along with the given doc.
      v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern(null, "state")) }), Keyword.intern(null, "doc"), doc, Keyword.intern(null, "file"), File));
    }

    /// <summary>(s/fdef name :args (s/cat :state ::r/state) :ret ret)</summary>
    internal static void FdefOfState(string name, object ret)
    {
      Keyword state = Keyword.intern("norsavel.big-two.specs.registry", "state");
      object catForm = PersistentList.create((IList)new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), state });
      // This quoted form is only what spec displays and reports; the live spec is built separately
      // below.
      object fspecForm = PersistentList.create((IList)new object[] { Symbol.intern("clojure.spec.alpha", "fspec"), Keyword.intern(null, "args"), catForm, Keyword.intern(null, "ret"), ret });
      IFn specImpl = (IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot();
      // The args spec is a cat with one element tagged :state that must conform to ::state. The
      // three cat-impl vectors are keys, predicates and forms, in that order.
      object args = specImpl.invoke(catForm, ((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(Keyword.intern(null, "state")), RT.vector(state), RT.vector(state)), null, null);
      // A keyword ret stays a registry reference. A symbol is resolved by its bare name in
      // clojure.core, so clojure.core/vector? becomes the vector? function. Any other ret type
      // fails the Symbol cast with an exception.
      object retSpec = ret is Keyword ? ret : RT.var("clojure.core", ((Symbol)ret).Name).getRawRoot();
      ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Symbol.intern("norsavel.big-two", name), fspecForm,
        ((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(args, catForm, specImpl.invoke(ret, retSpec, null, null), ret, null, null, null));
    }
  }

  public static class big_two_expr_38
  {
    /// <summary>
    /// Binds score with the shared [state] arglists and file metadata.
    /// </summary>
    public static void eval() { BigTwoDefs.Def("score", new ScoreFn(), "Returns the score of this `game`, nil while the game goes on."); }
  }

  public static class big_two_expr_39
  {
    /// <summary>
    /// Registers the fdef for on-table with a vector? return spec, which the [cards pass-cnt]
    /// vector built by OnTableFn satisfies.
    /// </summary>
    public static void eval() { BigTwoDefs.FdefOfState("on-table", Symbol.intern("clojure.core", "vector?")); }
  }

  public static class big_two_expr_40
  {
    /// <summary>
    /// Binds on-table to a new OnTableFn.
    /// </summary>
    public static void eval() { BigTwoDefs.Def("on-table", new OnTableFn(), "Returns the cards on table and the pass count, [cards pass-cnt]."); }
  }

  public static class big_two_expr_41
  {
    /// <summary>
    /// The on-turn fdef also expects a vector, which mapv inside OnTurnFn always produces.
    /// </summary>
    public static void eval() { BigTwoDefs.FdefOfState("on-turn", Symbol.intern("clojure.core", "vector?")); }
  }

  public static class big_two_expr_42
  {
    /// <summary>
    /// Binds on-turn to a new OnTurnFn.
    /// </summary>
    public static void eval() { BigTwoDefs.Def("on-turn", new OnTurnFn(), "Returns the plays of the current turn, [[cards pos] ...]."); }
  }

  public static class big_two_expr_43
  {
    /// <summary>
    /// Binds on-turn-moves to a new OnTurnMovesFn, which shares the entry mapping of on-turn but
    /// builds move maps.
    /// </summary>
    public static void eval() { BigTwoDefs.Def("on-turn-moves", new OnTurnMovesFn(), "Returns the plays of the current turn as moves, [{:act :play :pos pos :cards cards} ...]."); }
  }

  public static class big_two_expr_44
  {
    /// <summary>
    /// The player-count fdef uses nat-int?, so its return must be a non-negative integer.
    /// </summary>
    public static void eval() { BigTwoDefs.FdefOfState("player-count", Symbol.intern("clojure.core", "nat-int?")); }
  }

  public static class big_two_expr_45
  {
    /// <summary>
    /// Binds player-count to a new PlayerCountFn.
    /// </summary>
    public static void eval() { BigTwoDefs.Def("player-count", new PlayerCountFn(), "Returns the number of players."); }
  }
}
