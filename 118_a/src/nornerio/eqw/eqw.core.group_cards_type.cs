/*
 * Binds nornerio.eqw.core/group-cards-type to a GroupCardsByType function that takes state and
 * cards, with doc and source metadata; core_expr_76 runs nothing.
 */
using System.Collections;
using System.Collections.Generic;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
  public static class core_expr_75 {

    /// <summary>
    /// throw-tree fetches this root on each call, sorts the :tractors group by tractor-level and
    /// counts the :pairs and :singles groups, so the returned map must use those keys.
    /// </summary>
    public static void eval() {
      var group_cards_type = RT.var("nornerio.eqw.core", "group-cards-type");
      group_cards_type.bindRoot(new GroupCardsByType());
      group_cards_type.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "arglists"), PersistentList.create(new IList[] {(IList)RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "cards"))}), Keyword.intern(null, "doc"), "将 `cards` 中的牌按拖拉机、对子、单牌分组，返回一个 map，同一张牌只会出现在一个组中。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 1028, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 1041, Keyword.intern(null, "end-column"), 66}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 1028, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
    }
  }

  public static class core_expr_76 {

    public static void eval() {
    }
  }
}
