/// <summary>
/// Pairs a card with its signed distance from a reference point, returning [(OffsetFn card) minus
/// Offset, card]. With CardPositionGetter as OffsetFn and Offset 3, a card at position [5 2] gives
/// [2 card] and one at [1 2] gives [-2 card].
/// </summary>
public class CardOffsetVectorizer : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Var MinusVar;
	internal global::clojure.lang.IFn OffsetFn;
	internal object Offset;
	static CardOffsetVectorizer() {
		MinusVar = global::clojure.lang.RT.var("clojure.core", "-");
	}
	
	public CardOffsetVectorizer() {
	}
	
	public override global::clojure.lang.APersistentVector invokeTyped(object card) {
		return (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(((global::clojure.lang.IFn)MinusVar.getRawRoot()).invoke(((global::clojure.lang.IFn)OffsetFn).invoke(card), Offset), card);
	}
	
	public override object invoke(object card) {
		return invokeTyped(card);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}
