/*
 * Sets up cond-satisfy? in nornerio.prop.operations as a multimethod whose dispatch function is an
 * IdentityDispatch instance, with :default as the fallback dispatch value and clojure.core's
 * global hierarchy. File metadata goes on the var first, and a new MultiFn is bound only if the
 * var lacks one. The :enum and :range registrations read the raw root and cast it to MultiFn, so
 * this must run before them or the cast fails.
 */
namespace nornerio.prop
{
	public static class operations_expr_24
	{
		public static void Evaluate()
		{
			clojure.lang.Var condVar = clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?");
			condVar.setMeta((clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "file")), ((object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/operations.cljc")}));
			bool hasRoot = condVar.hasRoot();
			// The condition is false when there is no root or the root is not a MultiFn, and in
			// either case a fresh multimethod replaces it. An existing MultiFn survives
			// re-evaluation with its methods intact.
			if (!(hasRoot ? ((clojure.lang.IDeref) condVar).deref() is clojure.lang.MultiFn : hasRoot))
			{
				clojure.lang.Var multiVar = clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?");
				// The dispatch function's metadata records its source position.
				multiVar.bindRoot((clojure.lang.MultiFn) new clojure.lang.MultiFn("cond-satisfy?", (clojure.lang.IFn) ((clojure.lang.IObj) new IdentityDispatch()).withMeta((clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "line")), ((object) 165), ((object) clojure.lang.Keyword.intern((string) null, "column")), ((object) 26), ((object) clojure.lang.Keyword.intern((string) null, "source-span")), ((object) (clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "start-line")), ((object) 165), ((object) clojure.lang.Keyword.intern((string) null, "start-column")), ((object) 26), ((object) clojure.lang.Keyword.intern((string) null, "end-line")), ((object) 165), ((object) clojure.lang.Keyword.intern((string) null, "end-column")), ((object) 45)}))})), ((object) clojure.lang.Keyword.intern((string) null, "default")), ((clojure.lang.IRef) clojure.lang.RT.var("clojure.core", "global-hierarchy"))));
				// The file metadata is set again after the new root is bound.
				multiVar.setMeta((clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "file")), ((object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/operations.cljc")}));
			}
		}
	}
}
