using Magic;

/// <summary>
/// Zero-argument function whose only state is the refer and require vars it resolves once.
/// </summary>
public class RequireLoader : clojure.lang.AFunction {
	internal static clojure.lang.Var ReferVar;
	internal static clojure.lang.Var RequireVar;

	/// <summary>
	/// Resolved once per type, so every call reads the current root of these vars.
	/// </summary>
	static RequireLoader() {
		ReferVar = clojure.lang.RT.var("clojure.core", "refer");
		RequireVar = clojure.lang.RT.var("clojure.core", "require");
	}

	public RequireLoader() {
	}

	public override bool HasArity(int x) {
		if (x != 0) {
			return false;
		}
		return true;
	}
}
