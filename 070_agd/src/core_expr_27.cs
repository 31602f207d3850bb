/*
 * Builds the int->level lookup: eval binds nornerio.gd.core/int->level to a map from each position
 * in levels to the level at that position, and attaches doc and source metadata; inc-levels calls
 * this map to turn a number back into a level.
 */
namespace nornerio.gd {
  
  public static class core_expr_27 {
    
    public static void eval() {
      clojure.lang.Var v1 = clojure.lang.RT.var("nornerio.gd.core", "int->level");
      // levels is read once, when eval runs, so later rebinding of levels leaves this map
      // unchanged; keys run from 0 to count-1, so a three-level list gives keys 0, 1 and 2 and any
      // other number maps to nil.
      v1.bindRoot(((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "zipmap").getRawRoot())).invoke(((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "range").getRawRoot())).invoke(clojure.lang.RT.count(clojure.lang.RT.var("nornerio.gd.core", "levels").getRawRoot())), clojure.lang.RT.var("nornerio.gd.core", "levels").getRawRoot()));
      v1.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), (("可计算的数值转换成等级")), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), (190), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), (192), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), (42)}))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), (2), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), (190), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc")}))));
      return;
    }
    
  }
  
}
