public partial class ReferRequireFn : global::clojure.lang.AFunction, global::Magic.Function<global::System.Type> {

	/// <summary>
	/// Both Vars are resolved once, when the class is first initialized, not on each call.
	/// </summary>
	internal static global::clojure.lang.Var ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");

	internal static global::clojure.lang.Var RequireVar = global::clojure.lang.RT.var("clojure.core", "require");

	/// <summary>
	/// core_expr_2.Load calls this zero-argument form.
	/// </summary>
	public override object invoke() {
		return invokeTyped();
	}

	public override bool HasArity(int arity) {
		return arity == 0;
	}

}
