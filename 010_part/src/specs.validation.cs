/*
 * Defines Clojure function objects for a Big Two card game, plus a loader that evaluates a fixed
 * list of expressions. Most of the classes are predicates over a game state map or its parts.
 * Several accept either a map or a seq of alternating keys and values, and turn the seq into a
 * hash map before reading keys. Every referenced var is dereferenced with getRawRoot at call time,
 * so later redefinitions of those vars are picked up. NamespaceRequirer pulls in the card,
 * combination and spec-utils namespaces, and RefUpdater records this namespace in *loaded-libs*.
 */
using clojure.lang;
using Magic;
using norsavel.big_two.specs;

public static class 
SpecLoader {
   /// <summary>
   /// Evaluates registry_expr_1 first and then validation_expr_0 through validation_expr_12 in
   /// ascending order; each call to Initialize evaluates all of them again.
   /// </summary>
   public static void
   Initialize() {
    registry_expr_1.eval();
    validation_expr_0.eval();
    validation_expr_1.eval();
    validation_expr_2.eval();
    validation_expr_3.eval();
    validation_expr_4.eval();
    validation_expr_5.eval();
    validation_expr_6.eval();
    validation_expr_7.eval();
    validation_expr_8.eval();
    validation_expr_9.eval();
    validation_expr_10.eval();
    validation_expr_11.eval();
    validation_expr_12.eval();
       return;
      }
}

/// <summary>
/// A zero-argument function that refers clojure.core and then requires three namespaces under the
/// aliases card, combi and utils; it returns whatever require returns.
/// </summary>
public class NamespaceRequirer : AFunction {
  static NamespaceRequirer () {
  }
  public NamespaceRequirer () {
  }
  static Var ReferVar = RT.var("clojure.core", "refer");
  static Var RequireVar = RT.var("clojure.core", "require");
  public override object invoke() {
    // The empty binding frame confines any thread bindings made during refer and require, and the
    // finally block pops it even when require throws.
    Var.pushThreadBindings(PersistentArrayMap.EMPTY);
    try {
      ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
      return ((IFn)RequireVar.getRawRoot()).invoke(
        RT.vector(Symbol.intern(null, "norsavel.poker-utils.card"), Keyword.intern(null, "as"), Symbol.intern(null, "card")),
        RT.vector(Symbol.intern(null, "norsavel.big-two.combination"), Keyword.intern(null, "as"), Symbol.intern(null, "combi")),
        RT.vector(Symbol.intern(null, "norsavel.big-two.specs.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "utils")));
    } finally {
      Var.popThreadBindings();
    }
  }
  public override bool HasArity(int i) {
    if ( i != 0 ) 
      return false;
    return true;
  }
}

public class RefUpdater : AFunction {
  static RefUpdater () {
  }
  public RefUpdater () {
  }
  static Var DerefVar = RT.var("clojure.core", "deref");
  static Var CommuteVar = RT.var("clojure.core", "commute");
  static Var ConjVar = RT.var("clojure.core", "conj");
  public override object invoke() {
    // Passes the ref held in *loaded-libs* to commute with conj, adding the symbol of this
    // validation namespace to the set of loaded libraries.
    return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.big-two.specs.validation"));
  }
  public override bool HasArity(int i) {
    if ( i != 0 ) 
      return false;
    return true;
  }
}

/// <summary>
/// Checks that the deck has at least as many cards as there are players.
/// </summary>
public class 
  DeckSufficiencyCheck : AFunction, Function<bool, object> {
  static DeckSufficiencyCheck () {
  }
  public DeckSufficiencyCheck () {
  }
  static readonly Keyword DeckKeyword = Keyword.intern(
    null,
    "deck");
  static readonly Keyword NbPlayersKeyword = Keyword.intern(
    null,
    "nb-players");
  static Var SeqVar = RT.var("clojure.core", "seq");
  static Var CountVar = RT.var("clojure.core", "count");
  static Var SeqPredVar = RT.var("clojure.core", "seq?");
  static Var FullDeckVar = RT.var(
    "norsavel.poker-utils.card",
    "full-deck");
  public bool 
  invokeTyped(object game) {
    // If game is a seq, such as keyword arguments (:nb-players 3 :deck d), it becomes the map
    // {:nb-players 3, :deck d}; any other value is read as a map directly.
    object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(game);
    object options = 
      (isSeq is bool ? (bool)isSeq : isSeq != null)
      ? (object)PersistentHashMap.create(
      (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)game)))
      : (object)game;
    // A missing :nb-players counts as 4 players, and a missing :deck falls back to the result of
    // full-deck called with false.
    object nbPlayers = RT.get(options, NbPlayersKeyword, (object)4L);
    object deck = RT.get(options, DeckKeyword,
      ((IFn)FullDeckVar.getRawRoot()).invoke((object)Constants.False));
    // Example: 4 players and a 3-card deck give 4 <= 3, which is false; a 52-card deck gives true.
    return Numbers.lte(nbPlayers, (long)RT.count(deck));
  }
  public override object invoke(object game) {
    // Boxes the typed bool result as Clojure's true or false constants for callers that use the
    // untyped IFn path.
    return this.invokeTyped(game) ?
      (object)Constants.True : (object)Constants.False;
  }
  public override bool HasArity(int i) {
    if ( i != 1 ) 
      return false;
    return true;
  }
}

/// <summary>
/// True when pos is at most the value max-pos computes from players; for example, pos 3 against a
/// max-pos of 3 is true, and 4 is false.
/// </summary>
public class 
  PositionWithinLimit : AFunction, Function<bool, object, object> {
  static PositionWithinLimit () {
  }
  public PositionWithinLimit () {
  }
  static Var MaxPosVar = RT.var(
    "norsavel.big-two.specs.utils",
    "max-pos");
  public bool 
  invokeTyped(object players, object pos) {
    object maxPos = ((IFn)MaxPosVar.getRawRoot()).invoke(players);
    return Numbers.lte(pos, maxPos);
  }
  public override object invoke(object players, object pos) {
    return this.invokeTyped(players, pos) ?
      (object)Constants.True : (object)Constants.False;
  }
  public override bool HasArity(int i) {
    if ( i != 2 ) 
      return false;
    return true;
  }
}

public class 
  NextPosInRange : AFunction {
  static NextPosInRange () {
  }
  public NextPosInRange () {
  }
  static readonly Keyword NextPosKeyword = Keyword.intern(
    null,
    "next-pos");
  static readonly Keyword PlayersKeyword = Keyword.intern(
    null,
    "players");
  static Var SeqVar = RT.var("clojure.core", "seq");
  static Var CountVar = RT.var("clojure.core", "count");
  static Var SeqPredVar = RT.var("clojure.core", "seq?");
  static Var LessThanVar = RT.var("clojure.core", "<");
  /// <summary>
  /// Normalises game the same way as DeckSufficiencyCheck, then requires :next-pos to be strictly
  /// below the number of players. Example: with 4 players, next-pos 3 passes and 4 fails.
  /// </summary>
  public override object 
  invoke(object game) {
    object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(game);
    object state = 
      (isSeq is bool ? (bool)isSeq : isSeq != null)
      ? (object)PersistentHashMap.create(
      (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)game)))
      : (object)game;
    object players = RT.get(state, PlayersKeyword);
    object nextPos = RT.get(state, NextPosKeyword);
    // RT.count of a missing :players is 0, so in that case no non-negative next-pos passes.
    return ((IFn)LessThanVar.getRawRoot()).invoke(nextPos,
      (object)RT.count(players));
  }
  public override bool HasArity(int i) {
    if ( i != 1 ) 
      return false;
    return true;
  }
}

public class 
  LeadPlayerInRange : AFunction {
  static LeadPlayerInRange () {
  }
  public LeadPlayerInRange () {
  }
  static readonly Keyword OnTableKeyword = Keyword.intern(
    null,
    "on-table");
  static readonly Keyword PlayersKeyword = Keyword.intern(
    null,
    "players");
  static Var SecondVar = RT.var("clojure.core", "second");
  static Var SeqVar = RT.var("clojure.core", "seq");
  static Var CountVar = RT.var("clojure.core", "count");
  static Var SeqPredVar = RT.var("clojure.core", "seq?");
  static Var LessThanVar = RT.var("clojure.core", "<");
  /// <summary>
  /// Takes the lead position as the second element of :on-table and checks that it indexes into
  /// :players.
  /// </summary>
  public override object 
  invoke(object game) {
    object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(game);
    object state = 
      (isSeq is bool ? (bool)isSeq : isSeq != null)
      ? (object)PersistentHashMap.create(
      (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)game)))
      : (object)game;
    object players = RT.get(state, PlayersKeyword);
    object onTable = RT.get(state, OnTableKeyword);
    object leadPos = ((IFn)SecondVar.getRawRoot()).invoke(onTable);
    // A nil or false second element, as when :on-table is empty or has one element, falls back to
    // position 0; with 4 players, a lead position of 2 passes.
    object position = 
      (leadPos is bool ? (bool)leadPos : leadPos != null)
      ? leadPos
      : (object)0L;
    return ((IFn)LessThanVar.getRawRoot()).invoke(position,
      (object)RT.count(players));
  }
  public override bool HasArity(int i) {
    if ( i != 1 ) 
      return false;
    return true;
  }
}

/// <summary>
/// True when no card appears twice across all players' hands and the first combination on the
/// table.
/// </summary>
public class 
  CombinationCardsDistinct : AFunction, Function<bool, object> {
  static CombinationCardsDistinct () {
  }
  public CombinationCardsDistinct () {
  }
  static readonly Keyword CombiKeyword = Keyword.intern(
    null,
    "combi");
  static readonly Keyword OnTableKeyword = Keyword.intern(
    null,
    "on-table");
  static readonly Keyword CardsKeyword = Keyword.intern(
    null,
    "cards");
  static readonly Keyword PlayersKeyword = Keyword.intern(
    null,
    "players");
  static Var FirstVar = RT.var("clojure.core", "first");
  static Var DistinctVar = RT.var("clojure.core", "distinct?");
  static Var ConcatVar = RT.var("clojure.core", "concat");
  static Var SeqVar = RT.var("clojure.core", "seq");
  static Var MapVar = RT.var("clojure.core", "map");
  static Var SeqPredVar = RT.var("clojure.core", "seq?");
  static Var MapcatVar = RT.var("clojure.core", "mapcat");
  public bool 
  invokeTyped(object game) {
    object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(game);
    object state = 
      (isSeq is bool ? (bool)isSeq : isSeq != null)
      ? (object)PersistentHashMap.create(
      (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)game)))
      : (object)game;
    object players = RT.get(state, PlayersKeyword);
    object onTable = RT.get(state, OnTableKeyword);
    // Each player's hand sits at :cards inside its :combi entry; mapcat flattens every hand into
    // one sequence.
    object handCards = ((IFn)MapcatVar.getRawRoot()).invoke((object)CardsKeyword,
      ((IFn)MapVar.getRawRoot()).invoke((object)CombiKeyword, players));
    // Only the first entry of :on-table contributes its :cards; later entries are not checked.
    object tableCards = ((IFn)CardsKeyword).invoke(
      ((IFn)FirstVar.getRawRoot()).invoke(onTable));
    ISeq allCards = RT.seq(((IFn)ConcatVar.getRawRoot()).invoke(handCards,
      tableCards));
    // distinct? needs at least one argument, so an empty combined sequence is treated as distinct
    // without calling it. Example: hands [A B] and [C] with table [B] repeat B, so the result is
    // false.
    object distinct = allCards == null
      ? (object)Constants.True
      : ((IFn)DistinctVar.getRawRoot()).applyTo(allCards);
    return distinct is bool ? (bool)distinct : distinct != null;
  }
  public override object invoke(object game) {
    return this.invokeTyped(game) ?
      (object)Constants.True : (object)Constants.False;
  }
  public override bool HasArity(int i) {
    if ( i != 1 ) 
      return false;
    return true;
  }
}

public class 
  CardsSubsetOfHand : AFunction {
  static CardsSubsetOfHand () {
  }
  public CardsSubsetOfHand () {
  }
  static readonly Keyword CombiKeyword = Keyword.intern(
    null,
    "combi");
  static readonly Keyword CardsKeyword = Keyword.intern(
    null,
    "cards");
  static Var SeqVar = RT.var("clojure.core", "seq");
  static Var CardsSubsetVar = RT.var(
    "norsavel.big-two.specs.utils",
    "cards-subset?");
  static Var MapcatVar = RT.var("clojure.core", "mapcat");
  /// <summary>
  /// Looks up the player at pos by index or key, then checks that the cards of all plays are a
  /// subset of that player's hand according to cards-subset?.
  /// </summary>
  public override object 
  invoke(object players, object pos, object plays) {
    // seq turns an empty collection into null, so both nil and empty plays take the else branch.
    ISeq playsSeq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(plays);
    object result;
    if ((object)playsSeq != null) {
      object player = RT.get(players, pos);
      object hand = ((IFn)CardsKeyword).invoke(
        ((IFn)CombiKeyword).invoke(player));
      object playedCards = ((IFn)MapcatVar.getRawRoot()).invoke(
        (object)CardsKeyword,
        plays);
      result = ((IFn)CardsSubsetVar.getRawRoot()).invoke(playedCards, hand);
    } else {
      // No plays hold no card outside the hand.
      result = (object)Constants.True;
    }
    return result;
  }
  public override bool HasArity(int i) {
    if ( i != 3 ) 
      return false;
    return true;
  }
}

public class 
  SequentialOrZero : AFunction {
  static SequentialOrZero () {
  }
  public SequentialOrZero () {
  }
  static Var IncVar = RT.var("clojure.core", "inc");
  static Var EqualsVar = RT.var("clojure.core", "=");
  /// <summary>
  /// True when next_pos follows total_played by one, or is 0. Example: total_played 2 accepts
  /// next_pos 3 or 0 and rejects 2.
  /// </summary>
  public override object 
  invoke(object total_played, object next_pos) {
    object isNext = ((IFn)EqualsVar.getRawRoot()).invoke(
      next_pos,
      ((IFn)IncVar.getRawRoot()).invoke(total_played));
    // When the first comparison is true, that true is returned; otherwise the result is that of
    // the comparison with 0.
    return (isNext is bool ? (bool)isNext : isNext != null)
      ? isNext
      : (object)((IFn)EqualsVar.getRawRoot()).invoke(next_pos, (object)0L);
  }
  public override bool HasArity(int i) {
    if ( i != 2 ) 
      return false;
    return true;
  }
}

public class 
  NotEqualCheck : AFunction, Function<bool, object, object> {
  static NotEqualCheck () {
  }
  public NotEqualCheck () {
  }
  static Var NotEqualsVar = RT.var("clojure.core", "not=");
  /// <summary>
  /// Returns the truthiness of not= on the two arguments; equal values give false.
  /// </summary>
  public bool 
  invokeTyped(object total_played, object players) {
    object differs = ((IFn)NotEqualsVar.getRawRoot()).invoke(total_played,
      players);
    return differs is bool ? (bool)differs : differs != null;
  }
  public override object invoke(object total_played, object players) {
    return this.invokeTyped(total_played, players) ?
      (object)Constants.True : (object)Constants.False;
  }
  public override bool HasArity(int i) {
    if ( i != 2 ) 
      return false;
    return true;
  }
}

public class 
  CombinationMatchCheck : AFunction {
  static CombinationMatchCheck () {
  }
  public CombinationMatchCheck () {
  }
  static Keyword CombiKeyword = Keyword.intern(
    null,
    "combi");
  static Var BtCombinationVar = RT.var(
    "norsavel.big-two.combination",
    "bt-combination");
  static Var MapVar = RT.var("clojure.core", "map");
  static Var EqualsVar = RT.var("clojure.core", "=");
  static Var NotEqualsVar = RT.var("clojure.core", "not=");
  /// <summary>
  /// Compares the :combi values taken from each element of combi and of cards, and lets the
  /// position test decide whether they must be equal or must differ.
  /// </summary>
  public override object 
  invoke(object combi, object cards, object on_table, object pos) {
    object combiTypes = ((IFn)MapVar.getRawRoot()).invoke((object)CombiKeyword,
      combi);
    object cardTypes = ((IFn)MapVar.getRawRoot()).invoke((object)CombiKeyword,
      cards);
    // The position test passes when on_table equals pos, or else when the value bt-combination
    // returns for nil equals pos.
    object sameTable = ((IFn)EqualsVar.getRawRoot()).invoke(
      on_table,
      pos);
    object matches = (sameTable is bool ? (bool)sameTable : sameTable != null)
      ? sameTable
      : (object)((IFn)EqualsVar.getRawRoot()).invoke(
      ((IFn)BtCombinationVar.getRawRoot()).invoke((object)null),
      pos);
    object result;
    // When the position test fails, the result is true only if the two type sequences differ.
    // Example: types (:pair) and (:pair) give false here, but true once the position test passes.
    if (!(matches is bool ? (bool)matches : matches != null)) {
      object differs = ((IFn)NotEqualsVar.getRawRoot()).invoke(
        combiTypes,
        cardTypes);
      result = (differs is bool ? (bool)differs : differs != null)
        ? (object)Constants.True
        : (object)Constants.False;
    } else {
      result = ((IFn)EqualsVar.getRawRoot()).invoke(
        combiTypes,
        cardTypes);
    }
    return result;
  }
  public override bool HasArity(int i) {
    if ( i != 4 ) 
      return false;
    return true;
  }
}

public class 
  HandSubsetCheck : AFunction {
  static HandSubsetCheck () {
  }
  public HandSubsetCheck () {
  }
  static readonly Keyword CombiKeyword = Keyword.intern(
    null,
    "combi");
  static readonly Keyword CardsKeyword = Keyword.intern(
    null,
    "cards");
  static Var CardsSubsetVar = RT.var(
    "norsavel.big-two.specs.utils",
    "cards-subset?");
  /// <summary>
  /// Checks that cards lie within the hand of the player at pos, using cards-subset?.
  /// </summary>
  public override object 
  invoke(object players, object pos, object cards) {
    object result;
    // Only nil or false skip the check, and that same falsy value is returned; an empty collection
    // is truthy in Clojure, so it still goes through cards-subset?.
    if (cards is bool ? (bool)cards : cards != null) {
      object player = RT.get(players, pos);
      object hand = ((IFn)CardsKeyword).invoke(
        ((IFn)CombiKeyword).invoke(player));
      result = ((IFn)CardsSubsetVar.getRawRoot()).invoke(cards, hand);
    } else {
      result = cards;
    }
    return result;
  }
  public override bool HasArity(int i) {
    if ( i != 3 ) 
      return false;
    return true;
  }
}

public class 
  PlayerCountMatches : AFunction {
  static PlayerCountMatches () {
  }
  public PlayerCountMatches () {
  }
  static Var CountVar = RT.var("clojure.core", "count");
  static Var EqualsVar = RT.var("clojure.core", "=");
  /// <summary>
  /// Checks that the number of players equals total_played, where nil or false total_played stands
  /// for 4. Example: nil with 4 players gives true, and 3 with 4 players gives false.
  /// </summary>
  public override object 
  invoke(object total_played, object players) {
    object expected = (total_played is bool ? (bool)total_played : total_played != null)
      ? total_played
      : (object)4L;
    return ((IFn)EqualsVar.getRawRoot()).invoke(
      expected,
      (object)RT.count(players));
  }
  public override bool HasArity(int i) {
    if ( i != 2 ) 
      return false;
    return true;
  }
}
