/*
 * Binds the root of version-comparator to clojure.core/comparator applied to a DottedVersionLess
 * predicate, then sets the var's metadata. VersionRangeSatisfies reads this root on each call.
 */
namespace nornerio.prop
{
  public static class operations_expr_30
  {
      public static void eval()
      {
          clojure.lang.Var comparatorVar = clojure.lang.RT.var("nornerio.prop.operations", "version-comparator");
          // comparator turns a two-argument predicate into a -1/0/1 comparison: -1 when pred(a,
          // b), 1 when pred(b, a), otherwise 0.
          comparatorVar.bindRoot(((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "comparator").getRawRoot()).invoke(((clojure.lang.IObj)new DottedVersionLess()).withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "line"), 205, clojure.lang.Keyword.intern(null, "column"), 6, clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 205, clojure.lang.Keyword.intern(null, "start-column"), 6, clojure.lang.Keyword.intern(null, "end-line"), 206, clojure.lang.Keyword.intern(null, "end-column"), 73})}))));
          // Attaches a doc string, source span and file path as the var's metadata.
          comparatorVar.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "doc"), "使用自定义函数创建版本号比较器", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 202, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 206, clojure.lang.Keyword.intern(null, "end-column"), 75}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 202, clojure.lang.Keyword.intern(null, "file"), "/Users/builder/builds/runner/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/operations.cljc"}));
      }
  }
}
