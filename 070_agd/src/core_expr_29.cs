/*
 * Gives the level that follows a card rank: any rank other than :a goes up one step through
 * inc-levels, while :a goes to :2 when loop is truthy and stays :a otherwise. eval installs an
 * instance as nornerio.gd.core/next-level with arglist [num loop?] and doc metadata.
 */
using System;

public class NextLevelFunction : clojure.lang.AFunction {
  
  
  internal static clojure.lang.Keyword LevelNumKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "level-num")));
  
  
  /// <summary>
  /// TwoKey is the keyword :2, the level a looping game returns to after :a.
  /// </summary>
  internal static clojure.lang.Keyword TwoKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "2")));
  
  
  internal static clojure.lang.Keyword AKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "a")));
  
  
  internal static clojure.lang.Var EqualVar = clojure.lang.RT.var("clojure.core", "=");
  
  
  internal static clojure.lang.Var IncLevelsVar = clojure.lang.RT.var("nornerio.gd.core", "inc-levels");
  
  
  public NextLevelFunction() {
  }

  
  public override object invoke(object num, object loop) {
    // Only :a takes the special branch; every other num is sent through inc-levels, whose cap at
    // :a means the rank just below :a moves to :a.
    object is_a = ((clojure.lang.IFn)(EqualVar.getRawRoot())).invoke(AKey, num);
    object result;
    if(is_a == null || (is_a is bool && !(bool)is_a)) {
      // inc-levels returns a map, and the :level-num keyword is called on it to pull out the new
      // level alone, dropping :actual-inc.
      result = ((clojure.lang.IFn)(LevelNumKey)).invoke(((clojure.lang.IFn)(IncLevelsVar.getRawRoot())).invoke(num, 1L));
    } else {
      object nxt_number;
      // Any loop value other than nil or false counts as looping, so :a with loop true gives :2
      // and with nil or false gives :a.
      if(loop == null || (loop is bool && !(bool)loop)) {
        nxt_number = AKey;
      } else {
        nxt_number = TwoKey;
      }
      result = nxt_number;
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
  
  public static class core_expr_29 {
    
    public static void eval() {
      clojure.lang.Var v1 = clojure.lang.RT.var("nornerio.gd.core", "next-level");
      v1.bindRoot((new NextLevelFunction()));
      v1.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), (clojure.lang.PersistentList.create((System.Collections.IList)(new object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "num"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "loop?")))})))}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), (("\u4e00个牌点的下一个级牌级别。例如，:7 下一级是 :8。\n  包括循环和封顶类型，区别仅在A的下一级，循环时 :a 下一级是 :2 , 封顶时 :a 下一级还是 :a\n  约定传入参数的牌点 num 不包括王 :j")), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (203), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (210), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (38)}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (203), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc")}))));
      return;
    }
    
  }
  
}
