/*
 * Binds nornerio.prop.core/with-prop-owner to an OwnerPropagator and attaches its metadata.
 */
namespace nornerio.prop {
  public static class core_expr_2 {
    public static void eval() {
      clojure.lang.Var fnVar = clojure.lang.RT.@var("nornerio.prop.core", "with-prop-owner");
      fnVar.bindRoot(new OwnerPropagator());
      // The single arglist is prop then f; the doc string is the only description of f, and the
      // metadata does not affect how calls are dispatched.
      fnVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "prop"), clojure.lang.Symbol.intern((string)null, "f"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Sets the owner of the item and of its children to (f owner)."));
      }
    }
  }
