/*
 * Replaces a record with whatever the utils datafy function returns for it and leaves any other
 * value unchanged. RecordDatafyWalker applies it to every node of a form.
 */
using Magic;

public class RecordDatafier : clojure.lang.AFunction {
	internal static clojure.lang.Var RecordPredicateVar;
	internal static clojure.lang.Var DatafyVar;

	static RecordDatafier() {
		RecordPredicateVar = clojure.lang.RT.var("clojure.core", "record?");
		DatafyVar = clojure.lang.RT.var("nornerio.sync-game.utils", "datafy");
	}

	public RecordDatafier() {
	}

	public override object invoke(object x) {
		object isRecord = ((clojure.lang.IFn)RecordPredicateVar.getRawRoot()).invoke(x);
		// record? is false for plain maps, so plain maps pass through as they are.
		return (isRecord is bool ? (bool)isRecord : isRecord != null) ? (object)((clojure.lang.IFn)DatafyVar.getRawRoot()).invoke(x) : x;
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
