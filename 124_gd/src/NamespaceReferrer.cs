/*
 * Refers the public vars of clojure.core into the current namespace, inside an empty
 * thread-binding frame that is popped even when refer throws.
 */
using clojure.lang;

public class NamespaceReferrer : AFunction
{
	internal static Var ReferVar;
		
	static NamespaceReferrer() {
		ReferVar = RT.var("clojure.core", "refer");
	}
	
	public NamespaceReferrer() {
	}
	
	public override bool HasArity(int arity) {
		if ((arity != 0)) {
			return false;
		}
		return true;
	}
	
	public override object invoke() {
		Var.pushThreadBindings(((Associative)(PersistentArrayMap.EMPTY)));
		try {
			((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
			return null;
		}
		finally {
			Var.popThreadBindings();
		}
	}
}
