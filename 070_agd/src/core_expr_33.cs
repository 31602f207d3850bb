/*
 * Works out how much base score a move adds under the rules: nothing unless rules enable
 * :use-base-score? and the move's :act is :play, and then a rules value chosen by the move's
 * :combi-type, with 0 for any type not handled and for any missing rules key. Straight flushes and
 * king bombs read a fixed rules value, while a bomb's value is looked up by its card count under
 * :rocket-base-score. The move may arrive as a map or as a seq of alternating keys and values,
 * which is first turned into a map. eval installs an instance as
 * nornerio.gd.core/can-add-base-score.
 */
using System;

public class CanAddBaseScoreFunction : clojure.lang.AFunction {
  
  
  internal static clojure.lang.Keyword UseBaseScoreKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "use-base-score?")));
  
  
  /// <summary>
  /// Names the rules map whose keys are bomb card counts.
  /// </summary>
  internal static clojure.lang.Keyword RocketBaseScoreKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "rocket-base-score")));
  
  
  internal static clojure.lang.Keyword KingBombKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "king-bomb")));
  
  
  internal static clojure.lang.Keyword ActKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "act")));
  
  
  internal static clojure.lang.Keyword StraightFlushKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "straight-flush")));
  
  
  internal static clojure.lang.Keyword StraightFlushBaseScoreKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "straight-flush-base-score")));
  
  
  internal static clojure.lang.Keyword FilterKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "filter")));
  
  
  internal static clojure.lang.Keyword CombiTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "combi-type")));
  
  
  internal static clojure.lang.Keyword CardsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "cards")));
  
  
  internal static clojure.lang.Keyword PlayKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "play")));
  
  
  internal static clojure.lang.Keyword KingBombBaseScoreKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "king-bomb-base-score")));
  
  
  internal static clojure.lang.Keyword CardsCondKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "cards-cond")));
  
  
  internal static clojure.lang.Keyword BombKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "bomb")));
  
  
  internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
  
  
  internal static clojure.lang.Var CountVar = clojure.lang.RT.var("clojure.core", "count");
  
  
  internal static clojure.lang.Var EqualVar = clojure.lang.RT.var("clojure.core", "=");
  
  
  internal static clojure.lang.Var GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
  
  
  internal static clojure.lang.Var IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
  
  
  public CanAddBaseScoreFunction() {
  }

  
  public override object invoke(object rules, object move_arg) {
    object move_in = move_arg;
    object is_seq = ((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(move_in);
    // A seq such as (:act :play :combi-type :bomb) is built into a hash map so the keyword lookups
    // below work the same for both forms.
    object move = ((is_seq == null || (is_seq is bool && !(bool)is_seq)) ? move_in : (object)(clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke((clojure.lang.ISeq)(move_in))))));
    object act = clojure.lang.RT.get(move, ActKey);
    object cards = clojure.lang.RT.get(move, CardsKey);
    object combi_type = clojure.lang.RT.get(move, CombiTypeKey);
    object use_base_score = ((clojure.lang.IFn)(UseBaseScoreKey)).invoke(rules);
    // The = check on :act runs only when :use-base-score? is truthy; otherwise that falsy value
    // passes through and the move scores 0.
    object is_play = ((use_base_score == null || (use_base_score is bool && !(bool)use_base_score)) ? use_base_score : ((clojure.lang.IFn)(EqualVar.getRawRoot())).invoke(act, PlayKey));
    object result;
    if(is_play == null || (is_play is bool && !(bool)is_play)) {
      result = 0L;
    } else {
      // combi-type is compared by reference, which matches because keywords are interned; it must
      // be a keyword, so a string such as "bomb" falls through to 0.
      if(object.ReferenceEquals(combi_type, StraightFlushKey)) {
        // The 0 default applies only when the key is absent from rules.
        result = clojure.lang.RT.get(rules, StraightFlushBaseScoreKey, 0L);
      } else {
        if(object.ReferenceEquals(combi_type, KingBombKey)) {
          result = clojure.lang.RT.get(rules, KingBombBaseScoreKey, 0L);
        } else {
          if(object.ReferenceEquals(combi_type, BombKey)) {
            // :cards-cond :filter, when present and truthy, is counted instead of :cards.
            object cards_cond = ((clojure.lang.IFn)(GetInVar.getRawRoot())).invoke(move, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{CardsCondKey, FilterKey}))));
            // Counting follows RT.count, so a nil collection counts as 0.
            int cards_count = clojure.lang.RT.count(((cards_cond == null || (cards_cond is bool && !(bool)cards_cond)) ? cards : cards_cond));
            // The count picks the entry, e.g. a bomb of five counted cards returns (get-in rules
            // [:rocket-base-score 5] 0), and sizes with no entry give 0.
            result = ((clojure.lang.IFn)(GetInVar.getRawRoot())).invoke(rules, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{RocketBaseScoreKey, cards_count}))), 0L);
          } else {
            // Any other combination type, or nil, adds no base score.
            result = 0L;
          }
        }
      }
    }
    return (Object)(result);
  }
  
  public override bool HasArity(int arity) {
    switch(arity) {
    case 2: {
      return true;
      }
    default: {
      return false;
      }
    }
  }
}

namespace nornerio.gd {
  
  public static class core_expr_33 {
    
    public static void eval() {
      // The registered arglist destructures the move's :act, :cards and :combi-type keys, matching
      // the lookups done in invoke.
      clojure.lang.Var v1 = clojure.lang.RT.var("nornerio.gd.core", "can-add-base-score");
      v1.bindRoot((new CanAddBaseScoreFunction()));
      v1.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), (clojure.lang.PersistentList.create((System.Collections.IList)(new object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "rules"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "keys"))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "act"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "cards"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "combi-type")))}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "as"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "move")))})))})))}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), (("可以加的底分数量，combi-type 是 keyword 类型")), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (238), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (249), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (8)}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (238), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc")}))));
      return;
    }
    
  }
  
}
