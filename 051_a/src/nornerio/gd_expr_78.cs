/*
 * Applies a play move to the game state: the played cards leave the mover's hand, a base-score
 * entry may be added, the player is marked finished when the hand empties, the move joins on-turn,
 * and next-acts is recomputed. PlayUpdate.invoke drives the update. It builds an ExcludedIdFilter
 * that holds the set of played card ids and a BaseScoreIncrementer that holds the can-add value
 * and the total count of existing base-score entries, and sets their fields before handing them to
 * filterv and update. No legality check is made here. gd_expr_78.eval binds
 * nornerio.gd/play-update to a PlayUpdate instance.
 */
using System;
using clojure.lang;

/// <summary>
/// A one-argument predicate that is true when the item's :id is not found in ExcludedIdSet.
/// </summary>
public class ExcludedIdFilter : clojure.lang.AFunction, global::Magic.Function<bool, object> {
    
    internal static global::clojure.lang.Keyword IdKey;

    internal static global::clojure.lang.Var NotVar;

    /// <summary>
    /// This must be set before invoke: a null value cast to IFn throws when it is invoked. It is
    /// called as a function, so a Clojure set returns the member or nil.
    /// </summary>
    internal object ExcludedIdSet;
    
    static ExcludedIdFilter() {
        IdKey = global::clojure.lang.Keyword.intern(((string)(null)), "id");
        NotVar = RT.var("clojure.core", "not");
    }
    
    public ExcludedIdFilter() {
    }
    
    public bool invokeTyped(object i) {
      object excluded = ((global::clojure.lang.IFn)ExcludedIdSet).invoke(((global::clojure.lang.IFn)IdKey).invoke(i));
      // Only an explicit false or nil lookup result counts as not excluded.
      return !((excluded is bool) ? (bool)excluded : excluded != null);
    }
        
    public override object invoke(object i) {
        // Boxes the typed result into the shared True/False constants for untyped callers.
        return invokeTyped(i) ? Magic.Constants.True : Magic.Constants.False;
    }
        
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// A one-argument function for update on a player's :add-base-scores map. It adds one entry keyed
/// by the next global index when a base score can be added.
/// </summary>
public class BaseScoreIncrementer : clojure.lang.AFunction {
    
    internal static global::clojure.lang.Var MergeVar;

    internal static global::clojure.lang.Var IncVar;

    internal static global::clojure.lang.Var GreaterVar;

    /// <summary>
    /// This is the value from can-add-base-score for the current move; only a value greater than 0
    /// leads to an entry.
    /// </summary>
    internal object CanAddBaseScore;

    /// <summary>
    /// The count of :add-base-scores entries across all players, so the new key is one past that
    /// total.
    /// </summary>
    internal int BaseScoreCount;
    
    static BaseScoreIncrementer() {
        MergeVar = RT.var("clojure.core", "merge");
        IncVar = RT.var("clojure.core", "inc");
        GreaterVar = RT.var("clojure.core", ">");
    }
    
    public BaseScoreIncrementer() {
    }
    
    /// <summary>
    /// Example: with 2 entries across all players and CanAddBaseScore 3, the map i gets {3 3}
    /// merged in. With 0 or less, i comes back unchanged. A nil i merges to just the new map.
    /// </summary>
    public override object invoke(object i) {
      object can_add = ((global::clojure.lang.IFn)GreaterVar.getRawRoot()).invoke(CanAddBaseScore, 0L);
      // The key is a boxed int built from BaseScoreCount + 1, and the value is the can-add amount
      // itself.
      return ((can_add is bool) ? (bool)can_add : can_add != null)
        ? ((global::clojure.lang.IFn)MergeVar.getRawRoot()).invoke(i, (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] {(object)(BaseScoreCount + 1), CanAddBaseScore}))
        : i;
    }
        
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// The three-argument update for a play: state, move and a first-play flag.
/// </summary>
public class PlayUpdate : clojure.lang.AFunction {
    
    internal static global::clojure.lang.Keyword AddBaseScoresKey;

    internal static global::clojure.lang.Keyword OnTurnKey;

    internal static global::clojure.lang.Keyword PosKey;

    internal static global::clojure.lang.Keyword FinishOrderKey;

    internal static global::clojure.lang.Keyword RulesKey;

    internal static global::clojure.lang.Keyword NextActsKey;

    internal static global::clojure.lang.Keyword IdKey;

    internal static global::clojure.lang.Keyword CardsKey;

    internal static global::clojure.lang.Keyword FinishedFlagKey;

    internal static global::clojure.lang.Keyword PlayersKey;

    internal static global::clojure.lang.Var NthVar;

    internal static global::clojure.lang.Var SetVar;

    internal static global::clojure.lang.Var MergeVar;

    internal static global::clojure.lang.Var IncVar;

    internal static global::clojure.lang.Var NextActsAfterPlayVar;

    internal static global::clojure.lang.Var NotVar;

    internal static global::clojure.lang.Var UpdateVar;

    internal static global::clojure.lang.Var NextFinishOrderVar;

    internal static global::clojure.lang.Var GreaterVar;

    internal static global::clojure.lang.Var AssocVar;

    internal static global::clojure.lang.Var SeqVar;

    internal static global::clojure.lang.Var MapVar;

    internal static global::clojure.lang.Var CountVar;

    internal static global::clojure.lang.Var CanAddBaseScoreVar;

    internal static global::clojure.lang.Var FilterVVar;

    internal static global::clojure.lang.Var SeqPredicateVar;

    internal static global::clojure.lang.Var ConjVar;

    internal static global::clojure.lang.Var VecVar;

    internal static global::clojure.lang.Var EmptyPredicateVar;

    internal static global::clojure.lang.Var MapcatVar;
    
    static PlayUpdate() {
        AddBaseScoresKey = global::clojure.lang.Keyword.intern(((string)(null)), "add-base-scores");
        OnTurnKey = global::clojure.lang.Keyword.intern(((string)(null)), "on-turn");
        PosKey = global::clojure.lang.Keyword.intern(((string)(null)), "pos");
        FinishOrderKey = global::clojure.lang.Keyword.intern(((string)(null)), "finish-order");
        RulesKey = global::clojure.lang.Keyword.intern(((string)(null)), "rules");
        NextActsKey = global::clojure.lang.Keyword.intern(((string)(null)), "next-acts");
        IdKey = global::clojure.lang.Keyword.intern(((string)(null)), "id");
        CardsKey = global::clojure.lang.Keyword.intern(((string)(null)), "cards");
        FinishedFlagKey = global::clojure.lang.Keyword.intern(((string)(null)), "finish?");
        PlayersKey = global::clojure.lang.Keyword.intern(((string)(null)), "players");
        NthVar = RT.var("clojure.core", "nth");
        SetVar = RT.var("clojure.core", "set");
        MergeVar = RT.var("clojure.core", "merge");
        IncVar = RT.var("clojure.core", "inc");
        NextActsAfterPlayVar = RT.var("nornerio.gd", "next-acts-after-play");
        NotVar = RT.var("clojure.core", "not");
        UpdateVar = RT.var("clojure.core", "update");
        NextFinishOrderVar = RT.var("nornerio.gd.core", "next-finish-order");
        GreaterVar = RT.var("clojure.core", ">");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        CountVar = RT.var("clojure.core", "count");
        CanAddBaseScoreVar = RT.var("nornerio.gd", "can-add-base-score");
        FilterVVar = RT.var("clojure.core", "filterv");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        VecVar = RT.var("clojure.core", "vec");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    
    public PlayUpdate() {
    }
    
    /// <summary>
    /// Reads :rules, :players and :on-turn from the state and :pos and :cards from the move. Either
    /// may arrive as a seq of keys and values.
    /// </summary>
    public override object invoke(object state_arg, object move_arg, object first_play) {
      object state_is_seq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(state_arg);
      object state = ((state_is_seq is bool) ? (bool)state_is_seq : state_is_seq != null) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)state_arg)) : state_arg;
      object rules = global::clojure.lang.RT.get(state, RulesKey);
      object players = global::clojure.lang.RT.get(state, PlayersKey);
      object on_turn = global::clojure.lang.RT.get(state, OnTurnKey);
      object move_is_seq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(move_arg);
      object move = ((move_is_seq is bool) ? (bool)move_is_seq : move_is_seq != null) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)move_arg)) : move_arg;
      object pos = global::clojure.lang.RT.get(move, PosKey);
      object cards = global::clojure.lang.RT.get(move, CardsKey);
      // nth with a null default means a pos outside players gives a nil player, and so nil hand
      // cards.
      object last_state_player = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, pos, null);
      object last_state_player_cards = ((global::clojure.lang.IFn)CardsKey).invoke(last_state_player);
      // The set of ids of the played cards; only ids are compared, so every hand card sharing a
      // played id is removed.
      object played_card_ids = ((global::clojure.lang.IFn)SetVar.getRawRoot()).invoke(((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(IdKey, cards));
      ExcludedIdFilter not_played = new ExcludedIdFilter();
      not_played.ExcludedIdSet = played_card_ids;
      // Keeps the hand cards whose id was not played; the result is a vector and becomes the
      // player's new :cards.
      object sub_cards = ((global::clojure.lang.IFn)FilterVVar.getRawRoot()).invoke(not_played, last_state_player_cards);
      // A truthy first_play starts on-turn afresh as [move]; otherwise the move is conj'ed onto
      // the existing on-turn, which appends for a vector.
      object next_on_turn = ((first_play is bool) ? (bool)first_play : first_play != null)
        ? (object)global::clojure.lang.RT.vector(new object[] {move})
        : ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(on_turn, move);
      object can_add_base_score = ((global::clojure.lang.IFn)CanAddBaseScoreVar.getRawRoot()).invoke(rules, move);
      // mapcat over :add-base-scores concatenates every player's entries, so this is the total
      // count used to key the next entry.
      int base_score_count = global::clojure.lang.RT.count(((global::clojure.lang.IFn)MapcatVar.getRawRoot()).invoke(AddBaseScoresKey, players));
      BaseScoreIncrementer add_base_score = new BaseScoreIncrementer();
      add_base_score.CanAddBaseScore = can_add_base_score;
      add_base_score.BaseScoreCount = base_score_count;
      // update passes the player's current :add-base-scores to the incrementer.
      object updated_player = ((global::clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(last_state_player, AddBaseScoresKey, add_base_score);
      object cards_left = (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] {CardsKey, sub_cards});
      object sub_cards_empty = ((global::clojure.lang.IFn)EmptyPredicateVar.getRawRoot()).invoke(sub_cards);
      // An empty remaining hand marks the player finished. Its :finish-order comes from
      // next-finish-order applied to the players before this update.
      object finished = ((sub_cards_empty is bool) ? (bool)sub_cards_empty : sub_cards_empty != null)
        ? (object)global::clojure.lang.RT.mapUniqueKeys(new object[] {FinishedFlagKey, Magic.Constants.True, FinishOrderKey, ((global::clojure.lang.IFn)NextFinishOrderVar.getRawRoot()).invoke(players)})
        : null;
      // merge applies left to right and ignores the nil finished map, so :cards always replaces
      // the old hand and the finish keys are added only when the hand is empty.
      object after_update = ((global::clojure.lang.IFn)MergeVar.getRawRoot()).invoke(updated_player, cards_left, finished);
      // vec makes players a vector so that assoc replaces the entry at index pos.
      object next_players = ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(((global::clojure.lang.IFn)VecVar.getRawRoot()).invoke(players), pos, after_update);
      // next-acts-after-play gets the old state and move together with the updated players and
      // on-turn; its result, the new players and the new on-turn overwrite those three keys in the
      // state.
      return ((global::clojure.lang.IFn)MergeVar.getRawRoot()).invoke(state, (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] {PlayersKey, next_players, NextActsKey, ((global::clojure.lang.IFn)NextActsAfterPlayVar.getRawRoot()).invoke(state, move, next_players, next_on_turn), OnTurnKey, next_on_turn}));
    }
        
    /// <summary>
    /// Only arity 3 is accepted, matching invoke(state, move, first_play).
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
  
  
  public static class gd_expr_78 {
    
    /// <summary>
    /// Called with the state, the move and the first-play? flag; registers play-update under
    /// nornerio.gd.
    /// </summary>
    public static void eval() {
      // Sets arglists, showing the destructured state keys, the move's pos and cards, and the
      // first-play? flag, along with doc and source position metadata.
      RT.var("nornerio.gd", "play-update").setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "arglists"), clojure.lang.PersistentList.create((global::System.Collections.IList)new Object[] {(global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "rules"), global::clojure.lang.Symbol.intern(((string)(null)), "players"), global::clojure.lang.Symbol.intern(((string)(null)), "on-turn")}), clojure.lang.Keyword.intern(((string)(null)), "as"), global::clojure.lang.Symbol.intern(((string)(null)), "state")}), (global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "pos"), global::clojure.lang.Symbol.intern(((string)(null)), "cards")}), clojure.lang.Keyword.intern(((string)(null)), "as"), global::clojure.lang.Symbol.intern(((string)(null)), "move")}), global::clojure.lang.Symbol.intern(((string)(null)), "first-play?")})}), clojure.lang.Keyword.intern(((string)(null)), "doc"), "出牌的状态变更，不包括是否可出牌的判断", clojure.lang.Keyword.intern(((string)(null)), "source-span"), ((global::clojure.lang.APersistentMap)(global::clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "start-line"), 993, clojure.lang.Keyword.intern(((string)(null)), "start-column"), 2, clojure.lang.Keyword.intern(((string)(null)), "end-line"), 1012, clojure.lang.Keyword.intern(((string)(null)), "end-column"), 45}))), clojure.lang.Keyword.intern(((string)(null)), "column"), 2, clojure.lang.Keyword.intern(((string)(null)), "line"), 993, clojure.lang.Keyword.intern(((string)(null)), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/s" +
                  "rc/nornerio/gd.cljc"}));
      // After this root binding, calls to nornerio.gd/play-update run PlayUpdate.invoke.
      global::clojure.lang.RT.var("nornerio.gd", "play-update").bindRoot((((global::clojure.lang.IFn)(new PlayUpdate()))));
    }
  }
}
