/// <summary>
/// Moves a level up by a count but never past :a: invokeTyped turns curr-level into a number with
/// level-&gt;int, adds inc-cnt, caps the sum at level-&gt;int of :a, maps it back with
/// int-&gt;level and returns both the new level and the steps actually taken. invoke forwards to
/// invokeTyped, and eval in core_expr_28 installs an instance as nornerio.gd.core/inc-levels with
/// its arglist metadata, which next-level then calls with a count of 1.
/// </summary>
public class IncLevelsFunction : clojure.lang.AFunction {
  
  
  internal static clojure.lang.Keyword LevelNumKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "level-num")));
  
  
  internal static clojure.lang.Keyword ActualIncKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "actual-inc")));
  
  
  internal static clojure.lang.Keyword AKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "a")));
  
  
  internal static clojure.lang.Var IntToLevelVar = clojure.lang.RT.var("nornerio.gd.core", "int->level");
  
  
  internal static clojure.lang.Var MinusVar = clojure.lang.RT.var("clojure.core", "-");
  
  
  internal static clojure.lang.Var PlusVar = clojure.lang.RT.var("clojure.core", "+");
  
  
  internal static clojure.lang.Var LevelToIntVar = clojure.lang.RT.var("nornerio.gd.core", "level->int");
  
  
  public IncLevelsFunction() {
  }

  
  public override clojure.lang.APersistentMap invokeTyped(object curr_level, object inc_cnt) {
    object curr_num = ((clojure.lang.IFn)(LevelToIntVar.getRawRoot())).invoke(curr_level);
    object new_num = ((clojure.lang.IFn)(PlusVar.getRawRoot())).invoke(curr_num, inc_cnt);
    // The cap is applied before converting back, so the result never steps beyond :a; for example,
    // starting two steps below :a with inc-cnt 5 gives the number for :a, and :actual-inc becomes
    // 2 rather than 5.
    object A_capped_num = clojure.lang.Numbers.min(((clojure.lang.IFn)(LevelToIntVar.getRawRoot())).invoke(AKey), new_num);
    // Only the upper end is capped: a negative inc-cnt that takes the sum below 0 finds no key in
    // int->level and gives a nil :level-num.
    object new_level = ((clojure.lang.IFn)(IntToLevelVar.getRawRoot())).invoke(A_capped_num);
    // :actual-inc is the capped number minus the starting number, so it equals inc-cnt unless the
    // cap cut it short.
    return ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(LevelNumKey)), (new_level), ((clojure.lang.Keyword)(ActualIncKey)), (((clojure.lang.IFn)(MinusVar.getRawRoot())).invoke(A_capped_num, curr_num))})));
  }
  
  public override object invoke(object curr_level, object inc_cnt) {
    return this.invokeTyped(curr_level, inc_cnt);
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
  public static class core_expr_28 {
    
    public static void eval() {
      clojure.lang.Var v1 = clojure.lang.RT.var("nornerio.gd.core", "inc-levels");
      v1.bindRoot((new IncLevelsFunction()));
      v1.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))), (clojure.lang.PersistentList.create((System.Collections.IList)(new object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "curr-level"))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "inc-cnt")))})))}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), (("增加指定数量之后的等级，A封顶")), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (194), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (201), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (61)}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (194), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc")}))));
      return;
    }
    
  }
  
}
