/*
 * Registers an OrderByStrength instance as the root of order-by-strength in nornerio.eqw.core,
 * documented as taking a state and a cards vector.
 */
using System.Collections;
using System.Collections.Generic;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
  public static class core_expr_69 {

    public static void eval() {
      var order_by_strength = RT.var("nornerio.eqw.core", "order-by-strength");
      // Any code that reads the var's root after eval has run gets this instance.
      order_by_strength.bindRoot(new OrderByStrength());
      // The metadata is descriptive only: it holds arglists, a doc string and a source position,
      // and mapUniqueKeys assumes its keys are distinct.
      order_by_strength.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "arglists"), PersistentList.create(new IList[] {RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "cards-vec"))}), Keyword.intern(null, "doc"), "根据牌组的强度排序", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 925, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 928, Keyword.intern(null, "end-column"), 56}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 925, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
    }
  }
}
