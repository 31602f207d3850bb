/*
 * Binds nornerio.prop.core/seed->prop to a SeedPropBuilder and attaches its metadata, so callers
 * resolving that name reach the function.
 */
namespace nornerio.prop {
  public static class core_expr_10 {
    public static void eval() {
      clojure.lang.Var fnVar = clojure.lang.RT.@var("nornerio.prop.core", "seed->prop");
      fnVar.bindRoot(new SeedPropBuilder());
      // The arglists record one three-argument form, owner, seed and options; this metadata is
      // informational and does not change how calls are dispatched.
      fnVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "owner"), clojure.lang.Symbol.intern((string)null, "seed"), clojure.lang.Symbol.intern((string)null, "options"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Builds an item for owner from a seed; options holds :uuid-f, :now and :zone-id."));
      }
    }
  }
