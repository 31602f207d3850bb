/*
 * Sets up nornerio.eqw.core/cards-strength-simple. core_expr_67 binds it to a SimpleStrength
 * function and attaches arglists, doc and source metadata, while the other eval methods leave no
 * state behind.
 */
using System.Collections;
using System.Collections.Generic;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
  public static class core_expr_67 {

    /// <summary>
    /// RT.var interns the var if it is missing, so this runs whether or not it was declared
    /// earlier, and later getRawRoot calls return the root set here.
    /// </summary>
    public static void eval() {
      var cards_strength_simple = RT.var("nornerio.eqw.core", "cards-strength-simple");
      cards_strength_simple.bindRoot(new SimpleStrength());
      cards_strength_simple.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "cards"))}), Keyword.intern(null, "doc"), "简单计算牌组的强度.\n   按照单牌的大小赋予强度, 总强度为所有牌的强度之和.\n   每存在一个对子, 总强度加 100 分.\n   (对牌是高级牌型的基础, 这里简单赋予一个远超单牌的分数, 拖拉机粗略认为是多个对牌, 不另外加分)\n   单牌的大小顺序由规则中的 `:constant-main-order :non-main-order` 决定, 常主大于普通牌.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 905, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 916, Keyword.intern(null, "end-column"), 35}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 905, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
    }
  }

  public static class core_expr_68 {

    public static void eval() {
    }
  }

  public static class core_expr_70 {

    public static void eval() {

      // The map has the follow-tree shape: an empty root :cards and two children, one without
      // :children and one with an empty vector of them; empty? reads both as leaves, since a
      // missing key yields nil.
      _ = RT.mapUniqueKeys(new object[] {Keyword.intern(null, "cards"), PersistentVector.EMPTY, Keyword.intern(null, "children"), RT.vector(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "cards"), PersistentVector.EMPTY}), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "cards"), PersistentVector.EMPTY, Keyword.intern(null, "children"), PersistentVector.EMPTY}))});
    }
  }
}
