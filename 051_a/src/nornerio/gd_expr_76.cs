/*
 * Works out which acts come next after a play or a finish-order report, from the act of the last
 * on-turn entry and from whether a camp has finished. invoke takes the state and the move either
 * as maps or as seqs of alternating keys and values, and turns seqs into hash maps before reading
 * them. It returns a map from a position to a vector of act keywords, the result of
 * next-play-acts, or null. gd_expr_76.eval attaches metadata to the nornerio.gd var and binds it
 * to an instance, so callers reach this code through that var.
 */
using System;
using clojure.lang;

public class NextActsAfterHintFinishOrder : clojure.lang.AFunction {
    
    /// <summary>
    /// Keywords are interned once in the static constructor; each serves as a map key and, where
    /// invoked as an IFn, as a lookup on a map.
    /// </summary>
    internal static global::clojure.lang.Keyword OnTurnKey;

    internal static global::clojure.lang.Keyword TargetPosKey;

    internal static global::clojure.lang.Keyword ShowHandCardsKey;

    internal static global::clojure.lang.Keyword AdminPosKey;

    internal static global::clojure.lang.Keyword FinishOrderKey;

    internal static global::clojure.lang.Keyword HintFinishOrderKey;

    internal static global::clojure.lang.Keyword CampsKey;

    internal static global::clojure.lang.Keyword ActKey;

    internal static global::clojure.lang.Keyword RulesKey;

    internal static global::clojure.lang.Keyword PlayersKey;

    internal static global::clojure.lang.Keyword FinisherLookPartnerKey;

    internal static global::clojure.lang.Keyword LookPartnerCardsKey;

    /// <summary>
    /// Vars are looked up by name once, but their values are read through getRawRoot on every call,
    /// so the root value at call time is used.
    /// </summary>
    internal static global::clojure.lang.Var NextPlayActsVar;

    internal static global::clojure.lang.Var MapvVar;

    internal static global::clojure.lang.Var NotVar;

    internal static global::clojure.lang.Var HaveCampFinishVar;

    internal static global::clojure.lang.Var LastVar;

    internal static global::clojure.lang.Var SeqVar;

    internal static global::clojure.lang.Var EqualVar;

    internal static global::clojure.lang.Var SeqPredicateVar;

    internal static global::clojure.lang.Var NotEqualVar;

    internal static global::clojure.lang.Var WinCampVar;

    internal static global::clojure.lang.Var DoubleDownVar;

    internal static global::clojure.lang.Var DownUnfinishedPosVar;
    
    /// <summary>
    /// Runs once before first use; RT.var finds or interns each var, so the named functions only
    /// need to be defined by the time invoke runs.
    /// </summary>
    static NextActsAfterHintFinishOrder() {
        OnTurnKey = global::clojure.lang.Keyword.intern(((string)(null)), "on-turn");
        TargetPosKey = global::clojure.lang.Keyword.intern(((string)(null)), "target-pos");
        ShowHandCardsKey = global::clojure.lang.Keyword.intern(((string)(null)), "show-hand-cards");
        AdminPosKey = global::clojure.lang.Keyword.intern(((string)(null)), "admin-pos");
        FinishOrderKey = global::clojure.lang.Keyword.intern(((string)(null)), "finish-order");
        HintFinishOrderKey = global::clojure.lang.Keyword.intern(((string)(null)), "hint-finish-order");
        CampsKey = global::clojure.lang.Keyword.intern(((string)(null)), "camps");
        ActKey = global::clojure.lang.Keyword.intern(((string)(null)), "act");
        RulesKey = global::clojure.lang.Keyword.intern(((string)(null)), "rules");
        PlayersKey = global::clojure.lang.Keyword.intern(((string)(null)), "players");
        FinisherLookPartnerKey = global::clojure.lang.Keyword.intern(((string)(null)), "finisher-look-partner?");
        LookPartnerCardsKey = global::clojure.lang.Keyword.intern(((string)(null)), "look-partner-cards");
        NextPlayActsVar = RT.var("nornerio.gd", "next-play-acts");
        MapvVar = RT.var("clojure.core", "mapv");
        NotVar = RT.var("clojure.core", "not");
        HaveCampFinishVar = RT.var("nornerio.gd.core", "have-camp-finish?");
        LastVar = RT.var("clojure.core", "last");
        SeqVar = RT.var("clojure.core", "seq");
        EqualVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        NotEqualVar = RT.var("clojure.core", "not=");
        WinCampVar = RT.var("nornerio.gd.core", "win-camp");
        DoubleDownVar = RT.var("nornerio.gd.core", "double-down?");
        DownUnfinishedPosVar = RT.var("nornerio.gd.core", "down-unfinished-pos");
    }
    
    public NextActsAfterHintFinishOrder() {
    }
        
    /// <summary>
    /// Takes two arguments and has no other arity; see HasArity.
    /// </summary>
    public override object invoke(object state_arg, object move_arg) {
      object state_is_seq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(state_arg);
      // A seq such as (:rules r :players p) becomes {:rules r, :players p}, which matches
      // keyword-argument style callers; a map or nil passes through unchanged.
      object state = ((state_is_seq is bool) ? (bool)state_is_seq : state_is_seq != null) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)state_arg)) : state_arg;
      object rules = global::clojure.lang.RT.get(state, RulesKey);
      object players = global::clojure.lang.RT.get(state, PlayersKey);
      object on_turn = global::clojure.lang.RT.get(state, OnTurnKey);
      object move_is_seq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(move_arg);
      object move = ((move_is_seq is bool) ? (bool)move_is_seq : move_is_seq != null) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)move_arg)) : move_arg;
      object target_pos = global::clojure.lang.RT.get(move, TargetPosKey);
      // Reads the :act of the last on-turn entry. With an empty or nil on-turn, last yields nil
      // and the keyword lookup yields nil, so before_act is nil.
      object before_act = ((global::clojure.lang.IFn)ActKey).invoke(((global::clojure.lang.IFn)LastVar.getRawRoot()).invoke(on_turn));
      // have-camp-finish? gets the players and the :camps entry of the rules; its truthiness picks
      // every branch below.
      object camp_finished = ((global::clojure.lang.IFn)HaveCampFinishVar.getRawRoot()).invoke(players, ((global::clojure.lang.IFn)CampsKey).invoke(rules));
      bool is_camp_finished = (camp_finished is bool) ? (bool)camp_finished : camp_finished != null;
      // win-camp and double-down? run only once a camp has finished; otherwise both stay null,
      // which reads as false.
      object win_camp = is_camp_finished ? ((global::clojure.lang.IFn)WinCampVar.getRawRoot()).invoke(players, ((global::clojure.lang.IFn)CampsKey).invoke(rules)) : null;
      // double-down? gets a vector of each player's :finish-order, in players order, together with
      // the winning camp.
      object is_double_down = is_camp_finished ? ((global::clojure.lang.IFn)DoubleDownVar.getRawRoot()).invoke(((global::clojure.lang.IFn)MapvVar.getRawRoot()).invoke(FinishOrderKey, players), win_camp) : null;
      bool double_down = (is_double_down is bool) ? (bool)is_double_down : is_double_down != null;
      object not_after_hint = ((global::clojure.lang.IFn)NotEqualVar.getRawRoot()).invoke(before_act, HintFinishOrderKey);
      // True for any last act other than :hint-finish-order, including a nil act from an empty
      // on-turn.
      bool after_other_act = (not_after_hint is bool) ? (bool)not_after_hint : not_after_hint != null;
      // No camp has finished yet, so play goes on.
      if (after_other_act && !is_camp_finished) {
        object look_partner = ((global::clojure.lang.IFn)FinisherLookPartnerKey).invoke(rules);
        // If the rules' :finisher-look-partner? is truthy, the target position is given
        // [:look-partner-cards]; otherwise next-play-acts chooses the next acts from rules,
        // players, on-turn and target-pos.
        return ((look_partner is bool) ? (bool)look_partner : look_partner != null)
          ? (object)global::clojure.lang.RT.mapUniqueKeys(new object[] {target_pos, global::clojure.lang.RT.vector(new object[] {LookPartnerCardsKey})})
          : ((global::clojure.lang.IFn)NextPlayActsVar.getRawRoot()).invoke(rules, players, on_turn, target_pos);
      }
      // This check must stay ahead of the next branch, which also matches a finished camp and
      // would otherwise take the double-down case as well.
      if (after_other_act && is_camp_finished && double_down) {
        // The key is the position that down-unfinished-pos derives from the players and
        // target-pos; its only act is :show-hand-cards.
        return global::clojure.lang.RT.mapUniqueKeys(new object[] {((global::clojure.lang.IFn)DownUnfinishedPosVar.getRawRoot()).invoke(players, target_pos), global::clojure.lang.RT.vector(new object[] {ShowHandCardsKey})});
      }
      if (after_other_act && is_camp_finished) {
        // The rules' :admin-pos is given the single act :hint-finish-order.
        return global::clojure.lang.RT.mapUniqueKeys(new object[] {((global::clojure.lang.IFn)AdminPosKey).invoke(rules), global::clojure.lang.RT.vector(new object[] {HintFinishOrderKey})});
      }
      // This point is reached only when the last act is :hint-finish-order, because the branches
      // above cover every other act both with and without a finished camp.
      object after_hint = ((global::clojure.lang.IFn)EqualVar.getRawRoot()).invoke(before_act, HintFinishOrderKey);
      // Once the finish order has been reported and a camp is finished, the player that
      // down-unfinished-pos finds is told to show hand cards.
      if (((after_hint is bool) ? (bool)after_hint : after_hint != null) && is_camp_finished) {
        return global::clojure.lang.RT.mapUniqueKeys(new object[] {((global::clojure.lang.IFn)DownUnfinishedPosVar.getRawRoot()).invoke(players, target_pos), global::clojure.lang.RT.vector(new object[] {ShowHandCardsKey})});
      }
      // Reached only when the last act was :hint-finish-order and no camp has finished.
      return null;
    }
        
    /// <summary>
    /// Only arity 2 is accepted, matching invoke(state, move).
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
  
  
  public static class gd_expr_76 {
    
    public static void eval() {
      // setMeta replaces the var's metadata with arglists, showing the destructured state keys and
      // the move's target-pos, plus doc and source position.
      RT.var("nornerio.gd", "next-acts-after-hint-finish-order").setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "arglists"), clojure.lang.PersistentList.create((global::System.Collections.IList)new Object[] {(global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "rules"), global::clojure.lang.Symbol.intern(((string)(null)), "players"), global::clojure.lang.Symbol.intern(((string)(null)), "on-turn")}), clojure.lang.Keyword.intern(((string)(null)), "as"), global::clojure.lang.Symbol.intern(((string)(null)), "_before-state")}), (global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "target-pos")})})})}), clojure.lang.Keyword.intern(((string)(null)), "doc"), "报游次后的下一步动作\n  如果上一步是报游次，则当前是报末游游次（双下时不用报三四游），下一步让剩下的玩家（末游）亮手牌\n  如果上一步不是报游次（可以是出牌或宣布加底分），最后一个出牌动作不是一方都出完的情况，则根据规则开关选择继续出牌或者上一步出牌者看对家牌\n  如果上一步不是报游次（可以是出牌或宣布加底分），最后一个出牌动作有一方都出完了：\n    如果是双下，剩下的玩家亮手牌\n    如果不是双下，剩下的玩家报游次（末游）", clojure.lang.Keyword.intern(((string)(null)), "source-span"), ((global::clojure.lang.APersistentMap)(global::clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "start-line"), 957, clojure.lang.Keyword.intern(((string)(null)), "start-column"), 2, clojure.lang.Keyword.intern(((string)(null)), "end-line"), 982, clojure.lang.Keyword.intern(((string)(null)), "end-column"), 76}))), clojure.lang.Keyword.intern(((string)(null)), "column"), 2, clojure.lang.Keyword.intern(((string)(null)), "line"), 957, clojure.lang.Keyword.intern(((string)(null)), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/s" +
                  "rc/nornerio/gd.cljc"}));
      // Binding the root last means the var already carries its metadata when it starts to resolve
      // to a new instance.
      global::clojure.lang.RT.var("nornerio.gd", "next-acts-after-hint-finish-order").bindRoot(new NextActsAfterHintFinishOrder());
    }
  }
}
