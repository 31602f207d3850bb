/*
 * Registers a RemoveSubTractors instance as the root of remove-sub-tractor in nornerio.eqw.core,
 * documented as taking one tractors argument.
 */
using System.Collections;
using System.Collections.Generic;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
  public static class core_expr_73 {

    public static void eval() {
      var remove_sub_tractor = RT.var("nornerio.eqw.core", "remove-sub-tractor");
      // Code that dereferences remove-sub-tractor after this eval runs receives this instance.
      remove_sub_tractor.bindRoot(new RemoveSubTractors());
      // The arglists, doc and source-position entries only describe the function. mapUniqueKeys
      // expects every key to appear once.
      remove_sub_tractor.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "arglists"), PersistentList.create(new IList[] {RT.vector(Symbol.intern(null, "tractors"))}), Keyword.intern(null, "doc"), "从拖拉机序列中移除冗余拖拉机：被更长拖拉机完全包含的子拖拉机，或与已保留拖拉机有牌面重叠的同长度拖拉机", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 992, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 1003, Keyword.intern(null, "end-column"), 41}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 992, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
    }
  }
}
