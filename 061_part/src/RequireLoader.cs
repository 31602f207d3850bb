/*
 * Sets up namespace references. It refers clojure.core, then requires clojure.walk, clojure.edn,
 * and the sync-game impl and utils namespaces under the aliases walk, edn, impl and utils, and
 * returns what require returns.
 */
using Magic;

public class RequireLoader : clojure.lang.AFunction {
	internal static clojure.lang.Var ReferVar;
	internal static clojure.lang.Var RequireVar;

	static RequireLoader() {
		ReferVar = clojure.lang.RT.var("clojure.core", "refer");
		RequireVar = clojure.lang.RT.var("clojure.core", "require");
	}

	public RequireLoader() {
	}

	public override object invoke() {
		// An empty frame of thread bindings is pushed for the body. The finally block pops it even
		// when refer or require throws, which keeps the push and pop paired.
		clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
		try {
			((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
			// Each vector has the shape [lib :as alias]. require loads a lib only if it is not
			// already loaded, and it adds the alias to the current namespace.
			return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((object)clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "clojure.walk"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "walk")), (object)clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "clojure.edn"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "edn")), (object)clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "nornerio.sync-game.impl"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "impl")), (object)clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "nornerio.sync-game.utils"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "utils")));
		} finally {
			clojure.lang.Var.popThreadBindings();
		}
	}

	public override bool HasArity(int x) {
		if (x != 0) {
			return false;
		}
		return true;
	}
}
