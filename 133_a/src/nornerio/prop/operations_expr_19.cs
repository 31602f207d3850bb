/*
 * Sets up cond-satisfy? in the nornerio.prop.operations namespace as a multimethod whose dispatch
 * function is a PriceTypeResolver instance, using :default as the fallback dispatch value and
 * clojure.core's global hierarchy for isa? matching. Doc and file metadata go on the var first,
 * and a MultiFn is created only when needed. The price rule registrations cast this var's raw root
 * to MultiFn before calling addMethod, so this must run before them.
 */
namespace nornerio.prop
{
	public static class operations_expr_19
	{
		public static void Evaluate()
		{
			clojure.lang.Var priceVar = clojure.lang.RT.var("nornerio.prop.operations", "assert-price");
			priceVar.setMeta((clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "doc")), ((object) "判断是否满足价格要求"), ((object) clojure.lang.Keyword.intern((string) null, "file")), ((object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/operations.cljc")}));
			bool hasRoot = priceVar.hasRoot();
			// This is true only when the var has a root that is already a MultiFn. With no root
			// the ternary yields false, so a new multimethod is bound. On a rerun the existing
			// multimethod is kept along with its registered methods.
			if (!(hasRoot ? ((clojure.lang.IDeref) priceVar).deref() is clojure.lang.MultiFn : hasRoot))
			{
				clojure.lang.Var multiVar = clojure.lang.RT.var("nornerio.prop.operations", "assert-price");
				// The dispatch function carries source line, column and span metadata, and the
				// price methods are added to this root later.
				multiVar.bindRoot((clojure.lang.MultiFn) new clojure.lang.MultiFn("assert-price", (clojure.lang.IFn) ((clojure.lang.IObj) new PriceTypeResolver()).withMeta((clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "line")), ((object) 120), ((object) clojure.lang.Keyword.intern((string) null, "column")), ((object) 12), ((object) clojure.lang.Keyword.intern((string) null, "source-span")), ((object) (clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "start-line")), ((object) 120), ((object) clojure.lang.Keyword.intern((string) null, "start-column")), ((object) 12), ((object) clojure.lang.Keyword.intern((string) null, "end-line")), ((object) 122), ((object) clojure.lang.Keyword.intern((string) null, "end-column")), ((object) 48)}))})), ((object) clojure.lang.Keyword.intern((string) null, "default")), ((clojure.lang.IRef) clojure.lang.RT.var("clojure.core", "global-hierarchy"))));
				multiVar.setMeta((clojure.lang.IPersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] {((object) clojure.lang.Keyword.intern((string) null, "doc")), ((object) "判断是否满足价格要求"), ((object) clojure.lang.Keyword.intern((string) null, "file")), ((object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/operations.cljc")}));
			}
		}
	}
}
