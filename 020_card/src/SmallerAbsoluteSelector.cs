/// <summary>
/// A reducing function that keeps, of two [distance card] pairs, the one whose distance has the
/// smaller absolute value. The zero-argument form returns nil, which is what reduce yields for an
/// empty sequence.
/// </summary>
public class SmallerAbsoluteSelector : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Var FirstVar;
	internal static global::clojure.lang.Var LessVar;
	static SmallerAbsoluteSelector() {
		FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
		LessVar = global::clojure.lang.RT.var("clojure.core", "<");
	}
	
	public SmallerAbsoluteSelector() {
	}
	
	public override object invoke() {
		return null;
	}
	
	public override object invoke(object current, object delta) {
		object check = ((global::clojure.lang.IFn)LessVar.getRawRoot()).invoke(global::clojure.lang.Numbers.isNeg(((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(current)) ? global::clojure.lang.Numbers.minus(((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(current)) : ((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(current), global::clojure.lang.Numbers.isNeg(((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(delta)) ? global::clojure.lang.Numbers.minus(((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(delta)) : ((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(delta));
		// Only a strictly smaller value keeps current, so on a tie the later pair, delta, is
		// chosen. [2 a] and [-2 b] give [-2 b], and [-3 a] and [2 b] give [2 b].
		return (check is bool ? (bool)check : check != null) ? current : delta;
	}
	
	public override bool HasArity(int arity) {
		switch (arity) {
			case 0:
			case 2: {
				return true;
			}
		}
		
		return false;
	}
}
