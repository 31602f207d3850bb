/*
 * Implements methods of two multimethods in the nornerio.eqw.playing namespace. possible-moves
 * returns a collection of candidate move maps for a state and pos. robot-move returns one
 * automatic move map or nil. Each AFunction subclass is either a method body or a small closure
 * over a state, and the static playing_expr classes attach the bodies with addMethod, keyed by an
 * act keyword such as :declare-score or :default. robot-move is created in playing_expr_96 with a
 * dispatch on the state's :next-act, so that step must run before the robot-move registrations;
 * possible-moves is looked up here, not created. Several robot-move bodies call back into
 * possible-moves and use its first candidate.
 */
using System;
using clojure.lang;

/// <summary>
/// possible-moves method for :declare-throw-failed: reads :throw-failed-info from the state and
/// returns a one-element vector holding a single candidate built from it.
/// </summary>
public class DeclareThrowFailedPossibleMove : AFunction
{
  #region Constants

  internal static readonly Keyword SmallerCards = RT.keyword(null, "smaller-cards");
  internal static readonly Keyword ShouldCards = RT.keyword(null, "should-cards");
  internal static readonly Keyword TargetPos = RT.keyword(null, "target-pos");
  internal static readonly Keyword Pos = RT.keyword(null, "pos");
  internal static readonly Keyword OriginalCards = RT.keyword(null, "original-cards");
  internal static readonly Keyword Cards = RT.keyword(null, "cards");
  internal static readonly Keyword ThrowFailedInfo = RT.keyword(null, "throw-failed-info");
  
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");

  #endregion

  #region User defined Clojure code

  /// <summary>
  /// The result depends only on the first argument's :throw-failed-info. If that key is absent,
  /// every value in the returned map is nil, since a keyword looked up in nil yields nil.
  /// </summary>
  public virtual APersistentVector invokeTyped(
       object p__57751,
       object _pos)
  {
      object info = p__57751;
      object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(info);
      // Mirrors Clojure map destructuring: a seq of alternating keys and values, e.g.
      // (:throw-failed-info m :admin-pos 1), becomes the hash map {:throw-failed-info m,
      // :admin-pos 1}; any other value, normally already a map, is used unchanged.
      object infoMap = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)info))) : info);
      object throw_failed_info = RT.get(infoMap, (object)(ThrowFailedInfo));
      // The original cards become :cards and the smaller cards become :should-cards. The thrower's
      // :pos fills both :pos and :target-pos of the candidate.
      return (APersistentVector)(object)RT.vector(
             ((APersistentMap)(object)RT.mapUniqueKeys(
                  (Object[])(new object[] { Pos, ((IFn)(object)(Pos)).invoke(throw_failed_info), Cards, ((IFn)(object)(OriginalCards)).invoke(throw_failed_info), ShouldCards, ((IFn)(object)(SmallerCards)).invoke(throw_failed_info), TargetPos, ((IFn)(object)(Pos)).invoke(throw_failed_info) }))));
  }

  
  /// <summary>
  /// Untyped entry point the multimethod calls; it only forwards to invokeTyped.
  /// </summary>
  public override object invoke(
       object p__57751,
       object _pos
       )
  {
      return (object)this.invokeTyped(
             (object)(p__57751),
             (object)(_pos));
  }
  #endregion
  #region Variadic

  /// <summary>
  /// Only the two-argument call (state, pos) is supported, which matches how the multimethod
  /// invokes its methods.
  /// </summary>
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_89
  {
  /// <summary>
  /// Adds DeclareThrowFailedPossibleMove under :declare-throw-failed to possible-moves. The var's
  /// root must already be a MultiFn, or the cast throws.
  /// </summary>
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "possible-moves").getRawRoot()).addMethod((object)RT.keyword(null, "declare-throw-failed"), (IFn)new DeclareThrowFailedPossibleMove());
  }
  }

}


/// <summary>
/// possible-moves method for :throw-failed-play: offers exactly one candidate, whose :cards are the
/// :smaller-cards of :throw-failed-info.
/// </summary>
public class ThrowFailedPossibleMove : AFunction
{
  #region Constants

  internal static readonly Keyword SmallerCards = RT.keyword(null, "smaller-cards");
  internal static readonly Keyword Cards = RT.keyword(null, "cards");
  internal static readonly Keyword ThrowFailedInfo = RT.keyword(null, "throw-failed-info");
  
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");

  #endregion

  #region User defined Clojure code

  /// <summary>
  /// Only the first argument matters. For example, a throw-failed-info of {:smaller-cards [c1]}
  /// yields [{:cards [c1]}], and a missing throw-failed-info yields [{:cards nil}].
  /// </summary>
  public virtual APersistentVector invokeTyped(
       object p__57766,
       object _pos)
  {
      object info = p__57766;
      object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(info);
      // Same keyed-seq-or-map normalisation as the other method bodies here.
      object infoMap = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)info))) : info);
      object throw_failed_info = RT.get(infoMap, (object)(ThrowFailedInfo));
      return (APersistentVector)(object)RT.vector(
             ((APersistentMap)(object)RT.mapUniqueKeys(
                  (Object[])(new object[] { Cards, ((IFn)(object)(SmallerCards)).invoke(throw_failed_info) }))));
  }

  
  public override object invoke(
       object p__57766,
       object _pos
       )
  {
      return (object)this.invokeTyped(
             (object)(p__57766),
             (object)(_pos));
  }
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_90
  {
  /// <summary>
  /// Adds ThrowFailedPossibleMove to possible-moves under :throw-failed-play.
  /// </summary>
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "possible-moves").getRawRoot()).addMethod((object)RT.keyword(null, "throw-failed-play"), (IFn)new ThrowFailedPossibleMove());
  }
  }

}


namespace nornerio.eqw
{
  
  public static class playing_expr_91
  {
  public static void eval()
  {
  }
  }

}


/// <summary>
/// possible-moves method for :hint-main-cards: reports the main-card count and main-pair count for
/// the player at pos, as a one-map vector.
/// </summary>
public class HintMainCardsPossibleMove : AFunction
{
  #region Constants

  internal static readonly Keyword MainPairCount = RT.keyword(null, "main-pair-count");
  internal static readonly Keyword MainCount = RT.keyword(null, "main-count");
  
  // var: #'clojure.core/nth
  internal static readonly Var NthVar = RT.var("clojure.core", "nth");
  // var: #'nornerio.eqw.core/players-main-card-info
  internal static readonly Var PlayersMainCardInfoVar = RT.var("nornerio.eqw.core", "players-main-card-info");
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");

  #endregion

  #region User defined Clojure code

  public virtual APersistentVector invokeTyped(
       object state,
       object pos)
  {
      // players-main-card-info is computed over the whole state and then indexed by pos. pos must
      // therefore be a valid integer index into that result, because two-argument nth throws on an
      // out-of-range index instead of returning nil.
      object card_infos = ((IFn)PlayersMainCardInfoVar.getRawRoot()).invoke(state);
      object pos_card_info = ((IFn)NthVar.getRawRoot()).invoke(card_infos, pos);
      object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(pos_card_info);
      // The per-player entry may itself be a keyed seq. It is normalised the same way as the state
      // maps are elsewhere in these bodies.
      object infoMap = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)pos_card_info))) : pos_card_info);
      object main_count = RT.get(infoMap, (object)(MainCount));
      object main_pair_count = RT.get(infoMap, (object)(MainPairCount));
      // Only :main-count and :main-pair-count are copied into the candidate. Any other keys of the
      // player's entry are dropped.
      return (APersistentVector)(object)RT.vector(
             ((APersistentMap)(object)RT.mapUniqueKeys(
                  (Object[])(new object[] { MainCount, main_count, MainPairCount, main_pair_count }))));
  }

  
  public override object invoke(
       object state,
       object pos
       )
  {
      // Forwards to invokeTyped, which does all the work.
      return (object)this.invokeTyped(
             (object)(state),
             (object)(pos));
  }
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_92
  {
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "possible-moves").getRawRoot()).addMethod((object)RT.keyword(null, "hint-main-cards"), (IFn)new HintMainCardsPossibleMove());
  }
  }

}


/// <summary>
/// possible-moves method for :declare-score. It delegates entirely to declare-score-possible-moves
/// in nornerio.eqw.core and passes state and pos unchanged.
/// </summary>
public class DeclareScorePossibleMove : AFunction
{
  #region Constants

  
  // var: #'nornerio.eqw.core/declare-score-possible-moves
  internal static readonly Var DeclareScorePossibleMovesVar = RT.var("nornerio.eqw.core", "declare-score-possible-moves");

  #endregion

  #region User defined Clojure code

  public override object invoke(
       object state,
       object pos)
  {
      // The var's root is read on every call, so rebinding declare-score-possible-moves takes
      // effect without registering this method again.
      return ((IFn)DeclareScorePossibleMovesVar.getRawRoot()).invoke(state, pos);
  }
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_93
  {
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "possible-moves").getRawRoot()).addMethod((object)RT.keyword(null, "declare-score"), (IFn)new DeclareScorePossibleMove());
  }
  }

}


/// <summary>
/// One-argument closure over a game state, used as a filter predicate. For each card it returns
/// whatever main-card? yields for (state, card).
/// </summary>
public class MainCardPredicate : AFunction
{
  #region Static State

  
  // var: #'nornerio.eqw.core/main-card?
  internal static readonly Var MainCardPredicateVar = RT.var("nornerio.eqw.core", "main-card?");


  #endregion

  #region Instance State

  /// <summary>
  /// Captured state. It is assigned through an object initializer when the closure is built and
  /// must be set before invoke; otherwise main-card? receives null as its state.
  /// </summary>
  internal object state;

  #endregion

  #region User defined Clojure code

  /// <summary>
  /// The state comes first and the card second, matching the argument order of main-card?.
  /// </summary>
  public override object invoke(
       object card)
  {{
        object i = card;
        return ((IFn)MainCardPredicateVar.getRawRoot()).invoke(this.state, i);
      }}
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 1:
        return true;
    }
    return false;
  }
  #endregion

}


/// <summary>
/// Wraps a card collection as a candidate move map of the form {:cards #{...}}.
/// </summary>
public class CardsSetMap : AFunction
{
  #region Constants

  internal static readonly Keyword Cards = RT.keyword(null, "cards");
  // var: #'clojure.core/set
  internal static readonly Var SetVar = RT.var("clojure.core", "set");

  #endregion

  #region User defined Clojure code

  public virtual APersistentMap invokeTyped(
       object cards)
  {{
        // set removes both duplicates and ordering. For example, [c1 c1 c2] becomes {:cards #{c1
        // c2}}, and nil becomes {:cards #{}}.
        return (APersistentMap)(object)RT.mapUniqueKeys(
               (Object[])(new object[] { Cards, ((IFn)SetVar.getRawRoot()).invoke(cards) }));
      }}

  
  public override object invoke(
       object cards
       )
  {
      return (object)this.invokeTyped(
             (object)(cards));
  }
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 1:
        return true;
    }
    return false;
  }
  #endregion

}


/// <summary>
/// Fallback possible-moves method, registered under :default. When first-in-round? holds it lists
/// leading candidates; otherwise it defers to possible-follow, using the cards of the round's
/// leader move.
/// </summary>
public class DefaultPossibleMoves : AFunction
{
  #region Constants

  internal static readonly Keyword StartLine = RT.keyword(null, "start-line");
  internal static readonly Keyword SourceSpan = RT.keyword(null, "source-span");
  internal static readonly Keyword EndColumn = RT.keyword(null, "end-column");
  internal static readonly Keyword CurrentRound = RT.keyword(null, "current-round");
  internal static readonly Keyword Column = RT.keyword(null, "column");
  internal static readonly Keyword PlayerCards = RT.keyword(null, "player-cards");
  internal static readonly Keyword Line = RT.keyword(null, "line");
  internal static readonly Keyword CardsKey = RT.keyword(null, "cards");
  internal static readonly Keyword EndLine = RT.keyword(null, "end-line");
  internal static readonly Keyword CardsPool = RT.keyword(null, "cards-pool");
  internal static readonly Keyword StartColumn = RT.keyword(null, "start-column");
  internal static readonly Keyword PlayersNum = RT.keyword(null, "players-num");
  internal static readonly Keyword Possible = RT.keyword(null, "possible");
  
  // var: #'clojure.core/set
  internal static readonly Var SetVar = RT.var("clojure.core", "set");
  // var: #'nornerio.eqw.playing/leader-move
  internal static readonly Var LeaderMoveVar = RT.var("nornerio.eqw.playing", "leader-move");
  // var: #'nornerio.eqw.playing/order-by-strength
  internal static readonly Var OrderByStrengthVar = RT.var("nornerio.eqw.playing", "order-by-strength");
  // var: #'nornerio.eqw.core/all-types-cards
  internal static readonly Var AllTypesCardsVar = RT.var("nornerio.eqw.core", "all-types-cards");
  // var: #'clojure.core/second
  internal static readonly Var SecondVar = RT.var("clojure.core", "second");
  // var: #'nornerio.eqw.core/main-card?
  internal static readonly Var MainCardPredicateVar = RT.var("nornerio.eqw.core", "main-card?");
  // var: #'clojure.core/concat
  internal static readonly Var ConcatVar = RT.var("clojure.core", "concat");
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/map
  internal static readonly Var MapVar = RT.var("clojure.core", "map");
  // var: #'nornerio.eqw.playing/first-in-round?
  internal static readonly Var FirstInRoundPredicateVar = RT.var("nornerio.eqw.playing", "first-in-round?");
  // var: #'clojure.core/filter
  internal static readonly Var FilterVar = RT.var("clojure.core", "filter");
  // var: #'clojure.core/count
  internal static readonly Var CountVar = RT.var("clojure.core", "count");
  // var: #'clojure.core/get-in
  internal static readonly Var GetInVar = RT.var("clojure.core", "get-in");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");
  // var: #'nornerio.eqw.core/possible-follow
  internal static readonly Var PossibleFollowVar = RT.var("nornerio.eqw.core", "possible-follow");
  // var: #'clojure.core/mapcat
  internal static readonly Var MapcatVar = RT.var("clojure.core", "mapcat");

  #endregion

  #region User defined Clojure code

  public override object invoke(
       object p__57804,
       object pos
       )
  {{
        object state = p__57804;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        // The state is normalised from a keyed seq when necessary. The same map is then used for
        // every later lookup and call.
        object destructured = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state))) : state);
        object state_map = destructured;
        object current_round = RT.get(destructured, (object)(CurrentRound));
        object players_num = RT.get(destructured, (object)(PlayersNum));
        // The hand is found under :player-cards by pos, so pos must use the same key type as that
        // map. A missing entry gives a nil hand.
        object pos_cards = ((IFn)GetInVar.getRawRoot()).invoke(state_map, (object)RT.vector((Object[])new object[] { PlayerCards, pos }));
  // first-in-round? decides from :current-round and :players-num alone which branch applies.
  if(RT.booleanCast(((IFn)FirstInRoundPredicateVar.getRawRoot()).invoke(current_round, players_num))) {
          // A lazy filter over the hand. It is realised only when it is counted or consumed below.
          object main_cards = ((IFn)FilterVar.getRawRoot()).invoke(new MainCardPredicate(){state=(object)state_map}, pos_cards);
          // Leading candidates: all-types-cards is applied to the state and hand, mapcat takes the
          // second element of each resulting entry and concatenates them, order-by-strength sorts
          // the result using the state, and each element is wrapped by CardsSetMap. The metadata
          // on the CardsSetMap instance only records a source position and does not affect what it
          // returns.
          object moves = ((IFn)MapVar.getRawRoot()).invoke((object)((IObj)(new CardsSetMap())).withMeta(((IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys((Object[])new object[]{Line, (object)1559, Column, (object)39, SourceSpan, ((APersistentMap)(RT.mapUniqueKeys((Object[])new object[]{StartLine, (object)1559, StartColumn, (object)39, EndLine, (object)1559, EndColumn, (object)71})))})))))), ((IFn)OrderByStrengthVar.getRawRoot()).invoke(state_map, ((IFn)MapcatVar.getRawRoot()).invoke(SecondVar.getRawRoot(), ((IFn)AllTypesCardsVar.getRawRoot()).invoke(state_map, pos_cards))));
          // With two or more main cards in hand, one extra entry {:possible {:cards-pool #{...main
          // cards}}} is appended after the ordered moves. For example, three main cards give the
          // ordered moves followed by that entry, while zero or one main card gives the ordered
          // moves alone. Counting the lazy filter realises it.
          return (RT.count(main_cards) >= 2) ? ((IFn)ConcatVar.getRawRoot()).invoke(moves, (object)RT.vector((Object[])new object[] { ((APersistentMap)(RT.mapUniqueKeys((Object[])new object[] { Possible, ((APersistentMap)(RT.mapUniqueKeys((Object[])new object[] { CardsPool, ((IFn)SetVar.getRawRoot()).invoke(main_cards) }))) }))) })) : moves;
      }
	else {
          // Following branch: the leader's move for the current round is fetched and its :cards
          // read. possible-follow then receives the state, those cards and this player's hand.
          return ((IFn)PossibleFollowVar.getRawRoot()).invoke(state_map, ((IFn)(object)(CardsKey)).invoke(((IFn)LeaderMoveVar.getRawRoot()).invoke(current_round)), pos_cards);
          }
      }}

  
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_94
  {
  /// <summary>
  /// Adds DefaultPossibleMoves to possible-moves under :default. A MultiFn falls back to this
  /// method when no other dispatch value matches, provided the multimethod's default dispatch value
  /// is :default.
  /// </summary>
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "possible-moves").getRawRoot()).addMethod((object)RT.keyword(null, "default"), (IFn)new DefaultPossibleMoves());
  }
  }

}


namespace nornerio.eqw
{
  
  public static class playing_expr_95
  {
  public static void eval()
  {
  }
  }

}


/// <summary>
/// Dispatch function for robot-move. It returns the state's :next-act and ignores the second
/// argument, so the pending act alone chooses the method.
/// </summary>
public class NextActSelector : AFunction
{
  #region Constants

  internal static readonly Keyword NextActKeyword = RT.keyword(null, "next-act");
  

  #endregion

  #region User defined Clojure code

  public override object invoke(
       object state,
       object i)
  {
      // A state without :next-act dispatches on nil. That value then falls through to the
      // multimethod's default method, if one exists.
      return ((IFn)(object)NextActKeyword).invoke(state);
  }
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_96
  {
  public static void eval()
  {
  // The doc and source-file metadata is set on the var before its root is checked.
  RT.var("nornerio.eqw.playing", "robot-move").setMeta(
  ((APersistentMap)(RT.mapUniqueKeys((Object[])new object[]{RT.keyword(null, "doc"), "自动出牌", RT.keyword(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"}))));
  var def =     RT.var("nornerio.eqw.playing", "robot-move");
  // A new MultiFn is bound only when the var has no root or holds something other than a MultiFn.
  // An existing multimethod is kept, so methods already added to it survive when this definition
  // is evaluated again.
  if (!(((Var)def).hasRoot() && ((Var)def).deref() is MultiFn)) {
  // The new MultiFn dispatches with NextActSelector, uses :default as its fallback dispatch value,
  // and resolves derived dispatch values through the global hierarchy.
  def.bindRoot(
  new MultiFn("robot-move", (IFn)(object)((IObj)(new NextActSelector())).withMeta((IPersistentMap)((APersistentMap)(RT.mapUniqueKeys(new object[]{RT.keyword(null, "line"), (object)1609, RT.keyword(null, "column"), (object)4, RT.keyword(null, "source-span"), ((APersistentMap)(RT.mapUniqueKeys(new object[]{RT.keyword(null, "start-line"), (object)1609, RT.keyword(null, "start-column"), (object)4, RT.keyword(null, "end-line"), (object)1609, RT.keyword(null, "end-column"), (object)35})))})))), (object)RT.keyword(null, "default"), (IRef)(object)RT.var("clojure.core", "global-hierarchy"))
  );
    def.setMeta(
  ((APersistentMap)(RT.mapUniqueKeys((Object[])new object[]{RT.keyword(null, "doc"), "自动出牌", RT.keyword(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"}))));
  }
  }
  }

}



/// <summary>
/// robot-move method for :declare-throw-failed. Only the player at :admin-pos acts, producing an
/// automatic declaration built from :throw-failed-info; every other pos gets nil.
/// </summary>
public class DeclareThrowFailedRobotMove : AFunction
{
  #region Constants

  internal static readonly Keyword SmallerCards = RT.keyword(null, "smaller-cards");
  internal static readonly Keyword ShouldCards = RT.keyword(null, "should-cards");
  internal static readonly Keyword TargetPos = RT.keyword(null, "target-pos");
  internal static readonly Keyword AdminPos = RT.keyword(null, "admin-pos");
  internal static readonly Keyword Pos = RT.keyword(null, "pos");
  internal static readonly Keyword Act = RT.keyword(null, "act");
  internal static readonly Keyword OriginalCards = RT.keyword(null, "original-cards");
  internal static readonly Keyword Label = RT.keyword(null, "label");
  internal static readonly Keyword Cards = RT.keyword(null, "cards");
  internal static readonly Keyword DeclareThrowFailed = RT.keyword(null, "declare-throw-failed");
  internal static readonly Keyword Auto = RT.keyword(null, "auto");
  internal static readonly Keyword ThrowFailedInfo = RT.keyword(null, "throw-failed-info");
  
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/=
  internal static readonly Var EqualsVar = RT.var("clojure.core", "=");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");

  #endregion

  #region User defined Clojure code

  public override object invoke(
       object p__57852,
       object pos
       )
  {{
        object info = p__57852;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(info);
        object infoMap = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)info))) : info);
        // :admin-pos is read from the top level of the state, not from :throw-failed-info.
        object admin_pos = RT.get(infoMap, (object)(AdminPos));
        object throw_failed_info = RT.get(infoMap, (object)(ThrowFailedInfo));
        // Comparison uses clojure.core/=, which tests value equality rather than reference
        // equality.
        object isAdmin = ((IFn)EqualsVar.getRawRoot()).invoke(pos, admin_pos);
        // The map carries the same card fields as the possible-moves candidate for this act, plus
        // :act, :label :auto and :pos, which is admin-pos and therefore equal to pos here. Any
        // other pos gets null, which is nil.
        return (RT.booleanCast(isAdmin) ? ((APersistentMap)(RT.mapUniqueKeys((Object[])new object[]{Act, DeclareThrowFailed, Pos, admin_pos, Label, Auto, Cards, ((IFn)(object)OriginalCards).invoke(throw_failed_info), ShouldCards, ((IFn)(object)SmallerCards).invoke(throw_failed_info), TargetPos, ((IFn)(object)Pos).invoke(throw_failed_info)}))) : null);}}

  
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}


/// <summary>
/// robot-move method for :throw-failed-play. Only the player recorded as :pos inside
/// :throw-failed-info moves, and it plays that record's :smaller-cards automatically.
/// </summary>
public class ThrowFailedPlayRobotMove : AFunction
{
  #region Constants

  internal static readonly Keyword SmallerCards = RT.keyword(null, "smaller-cards");
  internal static readonly Keyword Pos = RT.keyword(null, "pos");
  internal static readonly Keyword Act = RT.keyword(null, "act");
  internal static readonly Keyword ThrowFailedPlay = RT.keyword(null, "throw-failed-play");
  internal static readonly Keyword Label = RT.keyword(null, "label");
  internal static readonly Keyword Cards = RT.keyword(null, "cards");
  internal static readonly Keyword Auto = RT.keyword(null, "auto");
  internal static readonly Keyword ThrowFailedInfo = RT.keyword(null, "throw-failed-info");
  
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/=
  internal static readonly Var EqualsVar = RT.var("clojure.core", "=");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");

  #endregion

  #region User defined Clojure code

  public override object invoke(
       object p__57872,
       object pos
       )
  {{
        object info = p__57872;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(info);
        object infoMap = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)info))) : info);
        object throw_failed_info = RT.get(infoMap, (object)(ThrowFailedInfo));
        // The declare method checks :admin-pos, but here the acting player is the one named inside
        // :throw-failed-info.
        object isThrower = ((IFn)EqualsVar.getRawRoot()).invoke(pos, ((IFn)(object)Pos).invoke(throw_failed_info));
        // For example, with throw-failed-info {:pos 1 :smaller-cards [c]}, pos 1 gets {:act
        // :throw-failed-play :pos 1 :label :auto :cards [c]} and pos 3 gets nil.
        return (RT.booleanCast(isThrower) ? ((APersistentMap)(RT.mapUniqueKeys((Object[])new object[]{Act, ThrowFailedPlay, Pos, pos, Label, Auto, Cards, ((IFn)(object)SmallerCards).invoke(throw_failed_info)}))) : null);}}

  
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_97
  {
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "robot-move").getRawRoot()).addMethod((object)RT.keyword(null, "declare-throw-failed"), (IFn)new DeclareThrowFailedRobotMove());
  }
  }

}


/// <summary>
/// robot-move method for :hint-main-cards. It asks possible-moves for this state and pos, takes the
/// first candidate and turns its counts into an automatic hint act. Every pos gets a move, because
/// there is no admin check.
/// </summary>
public class HintMainCardsRobotMove : AFunction
{
  #region Constants

  internal static readonly Keyword MainPairCount = RT.keyword(null, "main-pair-count");
  internal static readonly Keyword Pos = RT.keyword(null, "pos");
  internal static readonly Keyword MainCount = RT.keyword(null, "main-count");
  internal static readonly Keyword Act = RT.keyword(null, "act");
  internal static readonly Keyword HintMainCards = RT.keyword(null, "hint-main-cards");
  internal static readonly Keyword Label = RT.keyword(null, "label");
  internal static readonly Keyword Auto = RT.keyword(null, "auto");
  
  // var: #'clojure.core/first
  internal static readonly Var FirstVar = RT.var("clojure.core", "first");
  // var: #'nornerio.eqw.playing/possible-moves
  internal static readonly Var PossibleMovesVar = RT.var("nornerio.eqw.playing", "possible-moves");
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");

  #endregion

  #region User defined Clojure code

  public virtual APersistentMap invokeTyped(
       object state,
       object pos)
  {
      // Re-enters the possible-moves multimethod. When that call resolves to the :hint-main-cards
      // method, its one-element vector makes first return the counts map. An empty result makes
      // first return nil, and both counts are then nil.
      object info = ((IFn)FirstVar.getRawRoot()).invoke((object)((IFn)PossibleMovesVar.getRawRoot()).invoke(state, pos));
      object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(info);
      object infoMap = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)info))) : info);
      object main_count = RT.get(infoMap, (object)(MainCount));
      object main_pair_count = RT.get(infoMap, (object)(MainPairCount));
      // Keys of the candidate other than the two counts are not carried into the act.
      return (APersistentMap)(object)RT.mapUniqueKeys((Object[])new object[]{Act, HintMainCards, Label, Auto, Pos, pos, MainCount, main_count, MainPairCount, main_pair_count});
  }

  
  public override object invoke(
       object state,
       object pos
       )
  {
      // Forwards to invokeTyped.
      return (object)this.invokeTyped(
             (object)(state),
             (object)(pos));
  }
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_98
  {
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "robot-move").getRawRoot()).addMethod((object)RT.keyword(null, "throw-failed-play"), (IFn)new ThrowFailedPlayRobotMove());
  }
  }

}


namespace nornerio.eqw
{
  
  public static class playing_expr_99
  {
  public static void eval()
  {
  }
  }

}


namespace nornerio.eqw
{
  
  public static class playing_expr_100
  {
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "robot-move").getRawRoot()).addMethod((object)RT.keyword(null, "hint-main-cards"), (IFn)new HintMainCardsRobotMove());
  }
  }

  public static class playing_expr_101
  {
  public static void eval()
  {
  }
  }

}


/// <summary>
/// robot-move method for :declare-score. Only :admin-pos acts: it takes the first candidate from
/// possible-moves and marks it as an automatic :declare-score act.
/// </summary>
public class DeclareScoreRobotMove : AFunction
{
  #region Constants

  internal static readonly Keyword DeclareScore = RT.keyword(null, "declare-score");
  internal static readonly Keyword AdminPos = RT.keyword(null, "admin-pos");
  internal static readonly Keyword Pos = RT.keyword(null, "pos");
  internal static readonly Keyword Act = RT.keyword(null, "act");
  internal static readonly Keyword Label = RT.keyword(null, "label");
  internal static readonly Keyword Auto = RT.keyword(null, "auto");
  
  // var: #'clojure.core/first
  internal static readonly Var FirstVar = RT.var("clojure.core", "first");
  // var: #'nornerio.eqw.playing/possible-moves
  internal static readonly Var PossibleMovesVar = RT.var("nornerio.eqw.playing", "possible-moves");
  // var: #'clojure.core/assoc
  internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
  // var: #'clojure.core/seq
  internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
  // var: #'clojure.core/=
  internal static readonly Var EqualsVar = RT.var("clojure.core", "=");
  // var: #'clojure.core/seq?
  internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");

  #endregion

  #region User defined Clojure code

  public override object invoke(
       object p__57906,
       object pos
       )
  {{
        object info = p__57906;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(info);
        object infoMap = (((bool)(isSeq)) ? ((IPersistentMap)(object)PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)info))) : info);
        object admin_pos = RT.get(infoMap, (object)(AdminPos));
        // Any pos not equal to :admin-pos gets nil, and possible-moves is not called for it.
        object isAdmin = ((IFn)EqualsVar.getRawRoot()).invoke(pos, admin_pos);
        // possible-moves receives the normalised map rather than the raw argument. assoc
        // overwrites any :act, :pos or :label already in the candidate. If possible-moves yields
        // nothing, first returns nil and assoc on nil builds a fresh map holding only those three
        // keys.
        return (RT.booleanCast(isAdmin) ? (object)((IFn)AssocVar.getRawRoot()).invoke((object)((IFn)FirstVar.getRawRoot()).invoke((object)((IFn)PossibleMovesVar.getRawRoot()).invoke(infoMap, pos)), (object)Act, (object)DeclareScore, (object)Pos, admin_pos, (object)Label, (object)Auto) : null);}}

  
  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 2:
        return true;
    }
    return false;
  }
  #endregion

}



namespace nornerio.eqw
{
  
  public static class playing_expr_102
  {
  public static void eval()
  {
  ((MultiFn)(object)RT.var("nornerio.eqw.playing", "robot-move").getRawRoot()).addMethod((object)RT.keyword(null, "declare-score"), (IFn)new DeclareScoreRobotMove());
  }
  }

}


namespace nornerio.eqw
{
  
  public static class playing_expr_103
  {
  public static void eval()
  {
  }
  }

}


/// <summary>
/// One-argument closure over a game state. It maps a card to card-rank of (state, card), so it can
/// be passed wherever a one-argument card function is expected.
/// </summary>
public class CardRankFunction : AFunction
{
  #region Static State

  
  // var: #'nornerio.eqw.core/card-rank
  internal static readonly Var CardRankVar = RT.var("nornerio.eqw.core", "card-rank");


  #endregion

  #region Instance State

  /// <summary>
  /// Captured state. It must be assigned, for example through an object initializer, before invoke;
  /// otherwise card-rank receives null as its state.
  /// </summary>
  internal object state;

  #endregion

  #region User defined Clojure code

  public override object invoke(
       object card)
  {{
        object i = card;
        return ((IFn)CardRankVar.getRawRoot()).invoke(this.state, i);
      }}
  #endregion
  #region Variadic

  public override bool HasArity(int i)
  {
    switch(i)
    {
      case 1:
        return true;
    }
    return false;
  }
  #endregion

}
