/*
 * Binds nornerio.eqw.core/select-pairs to a SelectPairs function taking pairs, cnt and cards, with
 * doc and source metadata; core_expr_72 runs nothing.
 */
using System.Collections;
using System.Collections.Generic;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
  public static class core_expr_71 {

    /// <summary>
    /// append-pairs calls it as (select-pairs (pairs pool) pair-count pool) with the same pool
    /// twice, and uses the result either as the whole tree or as the only child of a fixed leaf.
    /// </summary>
    public static void eval() {
      var select_pairs = RT.var("nornerio.eqw.core", "select-pairs");
      select_pairs.bindRoot(new SelectPairs());
      select_pairs.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "arglists"), PersistentList.create(new IList[] {(IList)RT.vector(Symbol.intern(null, "pairs"), Symbol.intern(null, "cnt"), Symbol.intern(null, "cards"))}), Keyword.intern(null, "doc"), "从 `pairs` 中选择 `cnt` 个对子，当 `pairs` 中的对子数量不足时\n   从 `cards` 中凑够张数", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 938, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 960, Keyword.intern(null, "end-column"), 73}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 938, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
    }
  }

  public static class core_expr_72 {

    public static void eval() {
    }
  }
}
