/*
 * Extracts the :db-kv value from a dependency map and wraps it in a one-element vector.
 */
using RT = global::clojure.lang.RT;


public class DbKvVector : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword DbKvKey;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var SeqVar;
	
	static DbKvVector() {
		DbKvKey = global::clojure.lang.Keyword.intern((string)null, "db-kv");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public DbKvVector() {
	}

	/// <summary>
	/// A seq argument is first rebuilt into a hash map from alternating keys and values; a missing
	/// :db-kv still yields a vector, [nil], so the result always has exactly one element.
	/// </summary>
	public override global::clojure.lang.APersistentVector invokeTyped(object p__24706) {
		object deps = p__24706;
		object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(deps);
		object depsMap = ((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(deps)) : deps;
		object db_kv = RT.get(depsMap, (object)DbKvKey);
		return (global::clojure.lang.APersistentVector)(object)RT.vector(db_kv);
	}

	/// <summary>
	/// The untyped entry point forwards to invokeTyped.
	/// </summary>
	public override object invoke(object p__24706) {
		return invokeTyped(p__24706);
	}

	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		} else {
			return true;
		}
	}
}
