/*
 * Reads an object from a string in two steps: str->edn turns the text into EDN data, then
 * edn->object builds the object from that data. Both are sync-game functions, looked up once when
 * the class loads.
 */
using Magic;

public class EdnStringReader : clojure.lang.AFunction {
	internal static clojure.lang.Var EdnToObjectVar;
	internal static clojure.lang.Var StrToEdnVar;

	static EdnStringReader() {
		EdnToObjectVar = clojure.lang.RT.var("nornerio.sync-game", "edn->object");
		StrToEdnVar = clojure.lang.RT.var("nornerio.sync-game", "str->edn");
	}

	public EdnStringReader() {
	}

	public override object invoke(object obj_str) {
		return ((clojure.lang.IFn)EdnToObjectVar.getRawRoot()).invoke(((clojure.lang.IFn)StrToEdnVar.getRawRoot()).invoke(obj_str));
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
