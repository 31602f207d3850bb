/*
 * Sets up seed-attr->prop as a multimethod that maps one seed attribute of an item to a [key
 * value] entry. Its doc says the choice of method is made by the seed key.
 */
namespace nornerio.prop {
  public static class core_expr_3 {
    public static void eval() {
      clojure.lang.Var fnVar = clojure.lang.RT.@var("nornerio.prop.core", "seed-attr->prop");
      // A reload keeps an existing multimethod and the methods already added to it.
      if (!(fnVar.hasRoot() && fnVar.deref() is clojure.lang.MultiFn)) {
        // Keys without a method of their own fall to the :default method, and dispatch values are
        // matched with isa? through the global hierarchy. The metadata is set only when the
        // MultiFn is first created.
        fnVar.bindRoot(new clojure.lang.MultiFn("seed-attr->prop", new FirstArgSelector(), clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)clojure.lang.RT.@var("clojure.core", "global-hierarchy")));
        fnVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "attr"), clojure.lang.Symbol.intern((string)null, "seed"), clojure.lang.Symbol.intern((string)null, "context"))}), clojure.lang.Keyword.intern((string)null, "doc"), "The [key value] entry of the item for one seed key, by the key."));
        }
      }
    }
  }
