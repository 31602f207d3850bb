/*
 * Decides whether :a can be passed: true only when the level rank is :a, the winning camp is the
 * current camp and win-point is at least 2. The checks short-circuit in that order, and the result
 * is always a boolean because each failed check returns the false produced by =. eval installs an
 * instance as nornerio.gd.core/can-pass-a? with its four-argument arglist.
 */
using System;

public class CanPassAceFunction : clojure.lang.AFunction {
  
  
  internal static clojure.lang.Keyword AKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "a")));
  
  
  internal static clojure.lang.Var EqualVar = clojure.lang.RT.var("clojure.core", "=");
  
  
  public CanPassAceFunction() {
  }

  
  public override object invoke(object curr_camp, object level_card_num, object curr_win_camp, object win_point) {
    object is_a = ((clojure.lang.IFn)(EqualVar.getRawRoot())).invoke(AKey, level_card_num);
    object result;
    // When level-card-num is not :a, the false from = is returned and the other three arguments
    // are never examined, so win-point may be nil here.
    if(is_a == null || (is_a is bool && !(bool)is_a)) {
      result = is_a;
    } else {
      // Camps are compared with Clojure =, so equal values match even when they are different
      // objects.
      object win_camp = ((clojure.lang.IFn)(EqualVar.getRawRoot())).invoke(curr_win_camp, curr_camp);
      // win-point is only compared once both equalities hold; e.g. with :a and matching camps,
      // win-point 1 gives false and 2 or more gives true.
      result = ((win_camp == null || (win_camp is bool && !(bool)win_camp)) ? (object)(win_camp) : (clojure.lang.Numbers.gte(win_point, 2L) ? (object)Magic.Constants.True : (object)Magic.Constants.False));
    }
    return (Object)(result);
  }
  
  public override bool HasArity(int arity) {
    switch(arity) {
    case 4: {
      return true;
      }
    default: {
      return false;
      }
    }
  }
}

namespace nornerio.gd {
  
  public static class core_expr_30 {
    
    public static void eval() {
      clojure.lang.Var v1 = clojure.lang.RT.var("nornerio.gd.core", "can-pass-a?");
      v1.bindRoot((new CanPassAceFunction()));
      v1.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), (clojure.lang.PersistentList.create((System.Collections.IList)(new object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "curr-camp"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "level-card-num"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "curr-win-camp"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "win-point")))})))}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), (("\u662f\u5426\u53ef\u4ee5\u8fc7A\uff0c\u6761\u4ef6\u662f\u6b63\u5728\u6253\u81ea\u5df1\u4e00\u65b9A\u7684\u90a3\u65b9\u8d62\u724c\uff0c\u4e14\u8fd9\u4e00\u65b9\u6ca1\u6709\u672b\u6e38\uff0c\u5373\u5f97\u5206\u81f3\u5c11\u4e3a2\u5206")), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (212), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (217), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (26)}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (212), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc")}))));
      return;
    }
    
  }
  
}
