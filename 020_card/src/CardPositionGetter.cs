/// <summary>
/// Returns the first component of a card's :position, for use as CardOffsetVectorizer's OffsetFn. A
/// card without :position gives nil, since first of nil is nil.
/// </summary>
public class CardPositionGetter : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword PositionKeyword;
	internal static global::clojure.lang.Var FirstVar;
	static CardPositionGetter() {
		PositionKeyword = global::clojure.lang.Keyword.intern(null, "position");
		FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
	}
	
	public CardPositionGetter() {
	}
	
	public override object invoke(object card) {
		return ((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((global::clojure.lang.IFn)PositionKeyword).invoke(card));
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}
