/// <summary>
/// Loads what the interact namespace depends on. It refers clojure.core into the current namespace,
/// then requires the card-area utils namespace as u, the card-interaction namespace as ci, and abs
/// from the integrated-client utils namespace. Both calls act on whatever namespace is current, so
/// it is called after in-ns.
/// </summary>
public class ClojureNamespaceLoader : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Var ReferVar;
	internal static global::clojure.lang.Var RequireVar;
	static ClojureNamespaceLoader() {
		ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
		RequireVar = global::clojure.lang.RT.var("clojure.core", "require");
	}
	
	public ClojureNamespaceLoader() {
	}
	
	public override object invoke() {
		// An empty thread-binding frame is pushed for the duration of the calls. The finally block
		// pops it even when refer or require throws, so the thread's frame stack stays balanced.
		global::clojure.lang.Var.pushThreadBindings((global::clojure.lang.Associative)global::clojure.lang.PersistentArrayMap.EMPTY);
		try {
			((global::clojure.lang.IFn)ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern(null, "clojure.core"));
			return ((global::clojure.lang.IFn)RequireVar.getRawRoot()).invoke((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "u")), (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card-interaction"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "ci")), (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.utils"), global::clojure.lang.Keyword.intern(null, "refer"), (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "abs"))));
		}
		finally {
			global::clojure.lang.Var.popThreadBindings();
		}
	}
	
	public override bool HasArity(int arity) {
		if (arity != 0) {
			return false;
		}
		
		return true;
	}
}
