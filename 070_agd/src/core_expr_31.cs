/*
 * Totals the base score: each player's :add-base-scores map is flattened into its entries, the
 * values are summed and added to the starting base score. Only the values count; the keys, which
 * sub-base-scores uses for ordering, are ignored here. The total equals the sum of the vector
 * sub-base-scores returns for the same arguments. eval installs an instance as
 * nornerio.gd.core/base-score.
 */
using System;

public class BaseScoreFunction : clojure.lang.AFunction {
  
  
  internal static clojure.lang.Keyword AddBaseScoresKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "add-base-scores")));
  
  
  internal static clojure.lang.Var ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
  
  
  internal static clojure.lang.Var LastVar = clojure.lang.RT.var("clojure.core", "last");
  
  
  internal static clojure.lang.Var MapVar = clojure.lang.RT.var("clojure.core", "map");
  
  
  internal static clojure.lang.Var PlusVar = clojure.lang.RT.var("clojure.core", "+");
  
  
  internal static clojure.lang.Var MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
  
  
  public BaseScoreFunction() {
  }

  
  public override object invoke(object players, object init_base_score) {
    // Only a nil or false init-base-score falls back to 1, so an explicit 0 stays 0. With no
    // entries at all, apply + over an empty sequence gives 0 and the result is just the starting
    // score. Example: init nil and players whose :add-base-scores are {1 2, 2 4} and {3 1} gives 1
    // + 2 + 4 + 1 = 8.
    object result = ((clojure.lang.IFn)(PlusVar.getRawRoot())).invoke((init_base_score == null || (init_base_score is bool && !(bool)init_base_score)) ? (object)1L : init_base_score, ((clojure.lang.IFn)(ApplyVar.getRawRoot())).invoke(PlusVar.getRawRoot(), ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(LastVar.getRawRoot(), ((clojure.lang.IFn)(MapcatVar.getRawRoot())).invoke(AddBaseScoresKey, players))));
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
  
  public static class core_expr_31 {
    
    public static void eval() {
      clojure.lang.Var v1 = clojure.lang.RT.var("nornerio.gd.core", "base-score");
      v1.bindRoot((new BaseScoreFunction()));
      v1.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), (clojure.lang.PersistentList.create((System.Collections.IList)(new object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "players"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "init-base-score")))})))}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), (("计算总的底分\n  players 各 player 路径下存的是 map 结构数据，k是加底分的次数序号（用于支持排序），v是某次加的底分数")), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (219), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (226), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (36)}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (219), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc")}))));
      return;
    }
    
  }
  
}
