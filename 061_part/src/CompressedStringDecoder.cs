/*
 * Decodes a single value: a value that compressed-string? accepts is passed to the sync-game
 * str->object function, and every other value is returned unchanged. CompressedStringWalker
 * applies it to each node of a form.
 */
using Magic;

public class CompressedStringDecoder : clojure.lang.AFunction {
	internal static clojure.lang.Var StrToObjectVar;
	internal static clojure.lang.Var CompressedStringPredicateVar;

	static CompressedStringDecoder() {
		StrToObjectVar = clojure.lang.RT.var("nornerio.sync-game", "str->object");
		CompressedStringPredicateVar = clojure.lang.RT.var("nornerio.sync-game.impl", "compressed-string?");
	}

	public CompressedStringDecoder() {
	}

	public override object invoke(object x) {
		object isCompressed = ((clojure.lang.IFn)CompressedStringPredicateVar.getRawRoot()).invoke(x);
		// A nil or false predicate result keeps x as it is, and anything else counts as true.
		return (isCompressed is bool ? (bool)isCompressed : isCompressed != null) ? (object)((clojure.lang.IFn)StrToObjectVar.getRawRoot()).invoke(x) : x;
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
