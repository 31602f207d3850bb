/*
 * Lists every base-score addition in order: the entries of all players' :add-base-scores maps are
 * pooled, sorted by key, reduced to their values and placed after the starting base score in a
 * vector. Its elements sum to what base-score returns for the same arguments. eval installs an
 * instance as nornerio.gd.core/sub-base-scores.
 */
using System;

public class SubBaseScoresFunction : clojure.lang.AFunction {
  
  
  internal static clojure.lang.Keyword AddBaseScoresKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "add-base-scores")));
  
  
  internal static clojure.lang.Var SortByVar = clojure.lang.RT.var("clojure.core", "sort-by");
  
  
  internal static clojure.lang.Var FirstVar = clojure.lang.RT.var("clojure.core", "first");
  
  
  internal static clojure.lang.Var LastVar = clojure.lang.RT.var("clojure.core", "last");
  
  
  internal static clojure.lang.Var MapVar = clojure.lang.RT.var("clojure.core", "map");
  
  
  internal static clojure.lang.Var VecVar = clojure.lang.RT.var("clojure.core", "vec");
  
  
  internal static clojure.lang.Var ConsVar = clojure.lang.RT.var("clojure.core", "cons");
  
  
  internal static clojure.lang.Var MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
  
  
  public SubBaseScoresFunction() {
  }

  
  public override object invoke(object players, object init_base_score) {
    // Sorting by key merges the players' entries into one sequence, so additions interleave across
    // players; e.g. players with {2 4} and {1 2, 3 1} and init nil give [1 2 4 1]. The starting
    // score is always first, defaulting to 1 only for nil or false, and keys must be comparable
    // with each other for sort-by to work. Empty or missing maps add nothing, so the result can be
    // just [1].
    object result = ((clojure.lang.IFn)(VecVar.getRawRoot())).invoke(((clojure.lang.IFn)(ConsVar.getRawRoot())).invoke((init_base_score == null || (init_base_score is bool && !(bool)init_base_score)) ? (object)1L : init_base_score, ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(LastVar.getRawRoot(), ((clojure.lang.IFn)(SortByVar.getRawRoot())).invoke(FirstVar.getRawRoot(), ((clojure.lang.IFn)(MapcatVar.getRawRoot())).invoke(AddBaseScoresKey, players)))));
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
  
  public static class core_expr_32 {
    
    public static void eval() {
      clojure.lang.Var v1 = clojure.lang.RT.var("nornerio.gd.core", "sub-base-scores");
      v1.bindRoot((new SubBaseScoresFunction()));
      v1.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), (clojure.lang.PersistentList.create((System.Collections.IList)(new object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "players"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "init-base-score")))})))}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), (("计算各次加的底分列表，包括初始的 1 分底分\n  players 各 player 路径下存的是 map 结构数据，k是加底分的次数序号（用于支持排序），v是某次加的底分数")), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (228), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (236), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (15)}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (228), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc")}))));
      return;
    }
    
  }
  
}
