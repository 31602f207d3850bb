/*
 * Defines and documents the var nornerio.eqw.rules/increased-count->score: rules_expr_26.eval
 * binds its root to a new IncreasedCountScoreFn and replaces its metadata, while
 * rules_expr_27.eval does nothing.
 */
using System;
using System.Collections;
using clojure.lang;


namespace nornerio.eqw
{
  public static class rules_expr_26
  {
    public static void eval()
    {
                Var var = RT.var("nornerio.eqw.rules", "increased-count->score");
                // Binding the root makes the function visible through every holder of this var,
                // such as SdhRuleMethod.IncreasedCountScoreVar. Calling eval again replaces it
                // with a new instance.
                var.bindRoot((Object)new IncreasedCountScoreFn());
                // setMeta replaces all existing metadata, so only these entries remain: arglists
                // [min] and [min max], matching the class's two arities, plus doc, source span,
                // column, line and file.
                var.setMeta( (IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(Keyword.intern(null, "arglists"),
                    PersistentList.create((IList)new object[] { ((APersistentVector) (RT.vector(Symbol.intern(null, "min")))), ((APersistentVector) (RT.vector(Symbol.intern(null, "min"), Symbol.intern(null, "max")))) }),
                    Keyword.intern(null, "doc"), "给定最小数量 `min` 和最大数量 `max`,\n   返回一个分数随数量依次递增的映射, 例如 {7 1, 8 2, 9 3, ...}\n   * 最小数量 `min` 对应的分数始终为 1",
                    Keyword.intern(null, "source-span"), (APersistentMap) RT.mapUniqueKeys(Keyword.intern(null, "start-line"), (object) 372, Keyword.intern(null, "start-column"), (object) 2, Keyword.intern(null, "end-line"), (object) 381, Keyword.intern(null, "end-column"), (object) 21),
                    Keyword.intern(null, "column"), (object) 2, Keyword.intern(null, "line"), (object) 372, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc")));


    }

  }
  public static class rules_expr_27
  {
    public static void eval()
    {
    }

  }
}
