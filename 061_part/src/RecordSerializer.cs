/*
 * Replaces a record with the string that object->str makes from it and leaves every other value
 * unchanged. RecordStringWalker applies it to each node of a form.
 */
using Magic;

public class RecordSerializer : clojure.lang.AFunction {
	internal static clojure.lang.Var RecordPredicateVar;
	internal static clojure.lang.Var ObjectToStrVar;

	static RecordSerializer() {
		RecordPredicateVar = clojure.lang.RT.var("clojure.core", "record?");
		ObjectToStrVar = clojure.lang.RT.var("nornerio.sync-game", "object->str");
	}

	public RecordSerializer() {
	}

	public override object invoke(object x) {
		object isRecord = ((clojure.lang.IFn)RecordPredicateVar.getRawRoot()).invoke(x);
		// The result is a string, which has no children, so a walk stops there and does not visit
		// the record's fields separately.
		return (isRecord is bool ? (bool)isRecord : isRecord != null) ? (object)((clojure.lang.IFn)ObjectToStrVar.getRawRoot()).invoke(x) : x;
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
