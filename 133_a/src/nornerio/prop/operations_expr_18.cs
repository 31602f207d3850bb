/*
 * Interns entity-by-id, roots it at a new EntityIdHandler, and records one arity, [context
 * params], with a doc string naming :entity/id as the lookup ref.
 */
namespace nornerio.prop
{
  public static class operations_expr_18
  {
      /// <summary>
      /// Binds the entity-by-id operation.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "entity-by-id");
          // The root is set before the metadata, so the var is already callable even if setMeta
          // below throws.
          v.bindRoot(new EntityIdHandler());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Answers with the entity whose lookup ref is :entity/id"}));
      }
  }
}
