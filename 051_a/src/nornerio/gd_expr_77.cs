/*
 * Works out who acts next once a seat has shown its hand, and registers that function as
 * nornerio.gd/next-acts-after-show-hand-cards. invoke forwards to invokeTyped, which normalizes
 * state and move, marks the revealing seat finished on a local vector of players, and then tests
 * every seat's :finish? flag. If all seats are finished, the rules' admin seat gets :declare-end.
 * Otherwise down-unfinished-pos, given that updated vector and the revealing seat, names the seat
 * that shows next. gd_expr_77.eval sets the var's metadata before binding its root.
 */
using System;
using clojure.lang;

/// <summary>
/// After one seat shows its hand, this either passes the reveal to the next unfinished seat or has
/// the admin declare the end.
/// </summary>
public class NextActsAfterShowHandCards : clojure.lang.AFunction {
    
    /// <summary>
    /// Keywords are interned once here, so each one is the same object as the key of that name in
    /// the state and lookups match.
    /// </summary>
    internal static global::clojure.lang.Keyword ShowHandCardsKey;

    internal static global::clojure.lang.Keyword AdminPosKey;

    internal static global::clojure.lang.Keyword PosKey;

    internal static global::clojure.lang.Keyword RulesKey;

    internal static global::clojure.lang.Keyword DeclareEndKey;

    /// <summary>
    /// This key serves twice: as the last step of the assoc-in path and, being callable, as the
    /// predicate handed to every?.
    /// </summary>
    internal static global::clojure.lang.Keyword FinishedFlagKey;

    internal static global::clojure.lang.Keyword PlayersKey;

    /// <summary>
    /// The fields hold the vars rather than their values, and getRawRoot is read on each call. A
    /// later rebinding of a root is therefore seen, while thread-local bindings are not.
    /// </summary>
    internal static global::clojure.lang.Var SeqVar;

    internal static global::clojure.lang.Var EveryVar;

    internal static global::clojure.lang.Var SeqPredicateVar;

    /// <summary>
    /// vec turns players into a vector so assoc-in can address the seat by integer index. A pos
    /// equal to the count appends a map holding only :finish? true.
    /// </summary>
    internal static global::clojure.lang.Var VecVar;

    internal static global::clojure.lang.Var AssocInVar;

    internal static global::clojure.lang.Var DownUnfinishedPosVar;
    
    /// <summary>
    /// Runs before the class is first used, so every field is set before invokeTyped reads it.
    /// </summary>
    static NextActsAfterShowHandCards() {
        ShowHandCardsKey = global::clojure.lang.Keyword.intern(((string)(null)), "show-hand-cards");
        AdminPosKey = global::clojure.lang.Keyword.intern(((string)(null)), "admin-pos");
        PosKey = global::clojure.lang.Keyword.intern(((string)(null)), "pos");
        RulesKey = global::clojure.lang.Keyword.intern(((string)(null)), "rules");
        DeclareEndKey = global::clojure.lang.Keyword.intern(((string)(null)), "declare-end");
        FinishedFlagKey = global::clojure.lang.Keyword.intern(((string)(null)), "finish?");
        PlayersKey = global::clojure.lang.Keyword.intern(((string)(null)), "players");
        SeqVar = RT.var("clojure.core", "seq");
        EveryVar = RT.var("clojure.core", "every?");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        VecVar = RT.var("clojure.core", "vec");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        DownUnfinishedPosVar = RT.var("nornerio.gd.core", "down-unfinished-pos");
    }
    
    public NextActsAfterShowHandCards() {
    }
    
    /// <summary>
    /// The result is always a one-entry map of seat to acts, never nil.
    /// </summary>
    public override global::clojure.lang.APersistentMap invokeTyped(object state_arg, object move_arg) {
      // seq? holds only for seqs such as lists, not for maps or vectors. A seq like (:rules r
      // :players p) becomes {:rules r :players p}, while a map passes through untouched.
      object state_is_seq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(state_arg);
      object state = ((state_is_seq is bool) ? (bool)state_is_seq : state_is_seq != null) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)state_arg)) : state_arg;
      // A missing key gives nil. With nil rules the admin seat is also nil, so a declare-end
      // result is keyed by nil.
      object rules = global::clojure.lang.RT.get(state, RulesKey);
      // With nil players, vec yields [] and assoc-in at pos 0 gives [{:finish? true}], so every?
      // holds and the admin is told to declare the end.
      object players = global::clojure.lang.RT.get(state, PlayersKey);
      object move_is_seq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(move_arg);
      object move = ((move_is_seq is bool) ? (bool)move_is_seq : move_is_seq != null) ? (object)global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)move_arg)) : move_arg;
      // For example, take four seats where 0, 1 and 2 already have :finish? true and pos is 3:
      // every? holds and the result is {admin [:declare-end]}. If seat 2 were still unfinished,
      // down-unfinished-pos would name the next seat for :show-hand-cards.
      object pos = global::clojure.lang.RT.get(move, PosKey);
      // The revealing seat is marked finished only in this local copy; the players in the state
      // stay unchanged.
      object players_pos_finished = ((global::clojure.lang.IFn)AssocInVar.getRawRoot()).invoke(((global::clojure.lang.IFn)VecVar.getRawRoot()).invoke(players), global::clojure.lang.RT.vector(new object[] {pos, FinishedFlagKey}), Magic.Constants.True);
      // Revealing counts as finishing, so once every seat has :finish? true, all hands are out.
      object all_finished = ((global::clojure.lang.IFn)EveryVar.getRawRoot()).invoke(FinishedFlagKey, players_pos_finished);
      // down-unfinished-pos gets the locally updated players, so the seat that just revealed is
      // not picked again.
      return ((all_finished is bool) ? (bool)all_finished : all_finished != null)
        ? (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] {((global::clojure.lang.IFn)AdminPosKey).invoke(rules), global::clojure.lang.RT.vector(new object[] {DeclareEndKey})})
        : (global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] {((global::clojure.lang.IFn)DownUnfinishedPosVar.getRawRoot()).invoke(players_pos_finished, pos), global::clojure.lang.RT.vector(new object[] {ShowHandCardsKey})});
    }
        
    /// <summary>
    /// The untyped entry point used through IFn returns the same map as invokeTyped.
    /// </summary>
    public override object invoke(object state_arg, object move_arg) {
        return invokeTyped(state_arg, move_arg);
    }
        
    /// <summary>
    /// Only two-argument calls report as supported.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
  
  
  public static class gd_expr_77 {
    
    public static void eval() {
      // The arglist records the state destructured into rules and players and the move into pos.
      // The doc string and source span are stored with it.
      RT.var("nornerio.gd", "next-acts-after-show-hand-cards").setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "arglists"), clojure.lang.PersistentList.create((global::System.Collections.IList)new Object[] {(global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "rules"), global::clojure.lang.Symbol.intern(((string)(null)), "players")})}), (global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "pos")})})})}), clojure.lang.Keyword.intern(((string)(null)), "doc"), "亮手牌后的下一步动作，如果还有没出完牌的人没亮过手牌，换下一位亮牌；都亮完了下一个动作是宣告牌局结束\n  亮牌执行时也会在:players相应座位标记:finish?为true，因此检查:finish?即可", clojure.lang.Keyword.intern(((string)(null)), "source-span"), ((global::clojure.lang.APersistentMap)(global::clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "start-line"), 984, clojure.lang.Keyword.intern(((string)(null)), "start-column"), 2, clojure.lang.Keyword.intern(((string)(null)), "end-line"), 991, clojure.lang.Keyword.intern(((string)(null)), "end-column"), 73}))), clojure.lang.Keyword.intern(((string)(null)), "column"), 2, clojure.lang.Keyword.intern(((string)(null)), "line"), 984, clojure.lang.Keyword.intern(((string)(null)), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/s" +
                  "rc/nornerio/gd.cljc"}));
      // Callers that read this var's root through getRawRoot, as the functions here do with their
      // own vars, pick up the new instance on their next call.
      global::clojure.lang.RT.var("nornerio.gd", "next-acts-after-show-hand-cards").bindRoot(new NextActsAfterShowHandCards());
    }
  }
}
