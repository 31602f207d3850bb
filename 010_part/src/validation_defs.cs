/*
 * Spec checks for big-two game states. OnTableAdvanceCheck compares the on-table value before and
 * after a move. registry_expr_1 enters norsavel.big-two.specs.validation, runs NamespaceRequirer
 * and then RefUpdater in a transaction. ValidationDefs.Def binds each check, and the default
 * player count, to a var of that namespace with its metadata.
 */
using System.Collections;
using clojure.lang;

/// <summary>
/// advance-on-table-accurate?: after a move the table holds the same combination (a pass) or
/// a new one with no pass counted yet.
/// </summary>
public class OnTableAdvanceCheck : AFunction {
  /// <summary>
  /// Resolved once when the type loads; each call reads the current root, so a rebinding of first
  /// or second would be seen.
  /// </summary>
  static Var FirstVar = RT.var("clojure.core", "first");
  static Var SecondVar = RT.var("clojure.core", "second");
  public override object invoke(object before, object after) {
    // Util.equiv compares by value, so equal combinations built separately count as the same.
    bool same = Util.equiv(((IFn)FirstVar.getRawRoot()).invoke(before), ((IFn)FirstVar.getRawRoot()).invoke(after));
    // The pass count is the second element of the after value.
    object passCnt = ((IFn)SecondVar.getRawRoot()).invoke(after);
    // For example, before [c 0] and after [c 1] give true, and so do after [d 0] and after [d
    // nil], but after [d 2] gives false; a non-numeric pass count with a changed combination makes
    // Numbers.isZero throw.
    return same || passCnt == null || Numbers.isZero(passCnt) ? Magic.Constants.True : Magic.Constants.False;
  }
  public override bool HasArity(int i) {
    return i == 2;
  }
}

namespace norsavel.big_two.specs {
  public static class registry_expr_1 {
    public static void eval() {
      Symbol nsName = Symbol.intern(null, "norsavel.big-two.specs.validation");
      ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
      ((IFn)new NamespaceRequirer()).invoke();
      // The symbols always differ, so RefUpdater always runs inside a transaction, which may retry
      // it.
      if (!nsName.Equals(Symbol.intern(null, "clojure.core"))) {
        LockingTransaction.runInTransaction(new RefUpdater());
      }
    }
  }

  /// <summary>The def steps of norsavel.big-two.specs.validation: the :fn checks of the big-two fspecs and the state checks.</summary>
  internal static class ValidationDefs {
    internal static void Def(string name, object value, string doc, params string[] args) {
      object[] syms = new object[args.Length];
      for (int i = 0; i < args.Length; i++) syms[i] = Symbol.intern(null, args[i]);
      Var v = RT.var("norsavel.big-two.specs.validation", name);
      v.bindRoot(value);
      // With no parameter names the var gets only {:const true} and the doc is dropped; with any
      // names it gets a single-arity :arglists plus :doc, for example ([nb-players players]).
      v.setMeta(args.Length == 0 ? (IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "const"), true) : (IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(syms) }), Keyword.intern(null, "doc"), doc));
    }
  }

  public static class validation_expr_0 {
    /// <summary>
    /// 4L makes the value a long, the type Clojure reads integer literals as.
    /// </summary>
    public static void eval() { ValidationDefs.Def("default-nb-players", 4L, null); }
  }
  public static class validation_expr_1 {
    public static void eval() { ValidationDefs.Def("nb-players-accurate?", new PlayerCountMatches(), "Returns true if there are `nb-players` players (4 when nil).", "nb-players", "players"); }
  }
  public static class validation_expr_2 {
    public static void eval() { ValidationDefs.Def("deck-sufficient?", new DeckSufficiencyCheck(), "Returns true if the deck of the `setup` holds a card for each player at least.", "setup"); }
  }
  public static class validation_expr_3 {
    public static void eval() { ValidationDefs.Def("valid-pos-lower-than-players?", new PositionWithinLimit(), "Returns true if `pos` is a position of the `players`.", "players", "pos"); }
  }
  public static class validation_expr_4 {
    public static void eval() { ValidationDefs.Def("next-pos-lower-than-players?", new NextPosInRange(), "Returns true if the next-pos of the `state` is a position of its players.", "state"); }
  }
  public static class validation_expr_5 {
    public static void eval() { ValidationDefs.Def("pass-lower-than-players?", new LeadPlayerInRange(), "Returns true if the pass count on table is lower than the number of players.", "state"); }
  }
  public static class validation_expr_6 {
    public static void eval() { ValidationDefs.Def("cards-distinct?", new CombinationCardsDistinct(), "Returns true if no card is both in two hands or in a hand and on table.", "state"); }
  }
  public static class validation_expr_7 {
    public static void eval() { ValidationDefs.Def("possible-plays-cards-accurate?", new CardsSubsetOfHand(), "Returns true if the cards of the `plays` are in the hand of the player at `pos`.", "players", "pos", "plays"); }
  }
  public static class validation_expr_8 {
    public static void eval() { ValidationDefs.Def("robot-play-cards-accurate?", new HandSubsetCheck(), "Returns true if the `cards` played by the robot are in the hand of the player at `pos`.", "players", "pos", "cards"); }
  }
  public static class validation_expr_9 {
    public static void eval() { ValidationDefs.Def("advance-next-pos-accurate?", new SequentialOrZero(), "Returns true if the next-pos after a move follows the one before.", "next-pos-before", "next-pos-after"); }
  }
  public static class validation_expr_10 {
    public static void eval() { ValidationDefs.Def("advance-pass-accurate?", new NotEqualCheck(), "Returns true if the pass count changed with the move.", "pass-before", "pass-after"); }
  }
  public static class validation_expr_11 {
    /// <summary>
    /// Binds the OnTableAdvanceCheck class defined above; its two parameters match that class's
    /// arity check.
    /// </summary>
    public static void eval() { ValidationDefs.Def("advance-on-table-accurate?", new OnTableAdvanceCheck(), "Returns true if the table after a move keeps its combination or holds a new one with no pass.", "on-table-before", "on-table-after"); }
  }
  public static class validation_expr_12 {
    public static void eval() { ValidationDefs.Def("advance-players-pass-accurate?", new CombinationMatchCheck(), "Returns true if the players' hands changed by a play and not by a pass.", "players-before", "players-after", "combi-before", "combi-after"); }
  }
}
