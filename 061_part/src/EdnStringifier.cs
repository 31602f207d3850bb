/*
 * Goes the opposite way to EdnStringReader: object->edn turns the object into EDN data, and
 * edn->str writes that data as text.
 */
using Magic;

public class EdnStringifier : clojure.lang.AFunction {
	internal static clojure.lang.Var EdnToStrVar;
	internal static clojure.lang.Var ObjectToEdnVar;

	static EdnStringifier() {
		EdnToStrVar = clojure.lang.RT.var("nornerio.sync-game", "edn->str");
		ObjectToEdnVar = clojure.lang.RT.var("nornerio.sync-game", "object->edn");
	}

	public EdnStringifier() {
	}

	/// <summary>
	/// The one-argument form passes true as the second argument.
	/// </summary>
	public override object invoke(object obj) {
		return ((clojure.lang.IFn)(object)this).invoke(obj, (object)Constants.True);
	}

	/// <summary>
	/// This method does not read x itself; it passes x to edn-&gt;str unchanged.
	/// </summary>
	public override object invoke(object obj, object x) {
		return ((clojure.lang.IFn)EdnToStrVar.getRawRoot()).invoke(((clojure.lang.IFn)ObjectToEdnVar.getRawRoot()).invoke(obj), x);
	}

	public override bool HasArity(int x) {
		if (x != 1 && x != 2) {
			return false;
		}
		return true;
	}
}
