/*
 * Wraps the :db-kv entry of a dependency map in a single-element vector, with the same steps as
 * DbKvVector.
 */
using RT = global::clojure.lang.RT;


public class DbKvVectorCopy : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword DbKvKey;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var SeqVar;
	
	static DbKvVectorCopy() {
		DbKvKey = global::clojure.lang.Keyword.intern((string)null, "db-kv");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public DbKvVectorCopy() {
	}

	/// <summary>
	/// Dependencies given as a seq are converted with PersistentHashMap.create, pairing items as
	/// key then value; a map or nil is read directly, and an absent key gives [nil].
	/// </summary>
	public override global::clojure.lang.APersistentVector invokeTyped(object p__24717) {
		object deps = p__24717;
		object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(deps);
		object depsMap = ((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(deps)) : deps;
		object db_kv = RT.get(depsMap, (object)DbKvKey);
		return (global::clojure.lang.APersistentVector)(object)RT.vector(db_kv);
	}

	/// <summary>
	/// Delegates to invokeTyped so both call paths return the same vector.
	/// </summary>
	public override object invoke(object p__24717) {
		return invokeTyped(p__24717);
	}

	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		} else {
			return true;
		}
	}
}
