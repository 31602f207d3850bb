/*
 * Pulls :syncing-legacy-game out of a dependency map and returns it as the only element of a
 * vector.
 */
using RT = global::clojure.lang.RT;


public class SyncingLegacyGameVector : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword SyncingLegacyGameKey;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var SeqVar;
	
	static SyncingLegacyGameVector() {
		SyncingLegacyGameKey = global::clojure.lang.Keyword.intern((string)null, "syncing-legacy-game");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public SyncingLegacyGameVector() {
	}

	/// <summary>
	/// Dependencies passed as a seq are first paired into a hash map, key then value; when the key
	/// is absent the result is [nil], still one element long.
	/// </summary>
	public override global::clojure.lang.APersistentVector invokeTyped(object p__24712) {
		object deps = p__24712;
		object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(deps);
		object depsMap = ((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(deps)) : deps;
		object syncing_legacy_game = RT.get(depsMap, (object)SyncingLegacyGameKey);
		return (global::clojure.lang.APersistentVector)(object)RT.vector(syncing_legacy_game);
	}

	/// <summary>
	/// Untyped calls go through invokeTyped, so both paths give the same vector.
	/// </summary>
	public override object invoke(object p__24712) {
		return invokeTyped(p__24712);
	}

	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		} else {
			return true;
		}
	}
}
