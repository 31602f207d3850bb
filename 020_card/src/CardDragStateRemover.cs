/// <summary>
/// Strips a card of every key CardDragStateCheck can add: :dragging?, :selected?, :drag-target?,
/// :on-click, :on-drag, :dragging-offset and :group-rank-by-drag. It is a one-argument Clojure
/// function with no instance state.
/// </summary>
public class CardDragStateRemover : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword DraggingOffsetKeyword;
	internal static global::clojure.lang.Keyword OnDragKeyword;
	internal static global::clojure.lang.Keyword OnClickKeyword;
	internal static global::clojure.lang.Keyword DragTargetKeyword;
	internal static global::clojure.lang.Keyword SelectedKeyword;
	internal static global::clojure.lang.Keyword GroupRankByDragKeyword;
	internal static global::clojure.lang.Keyword DraggingKeyword;
	internal static global::clojure.lang.Var DissocVar;
	static CardDragStateRemover() {
		DraggingOffsetKeyword = global::clojure.lang.Keyword.intern(null, "dragging-offset");
		OnDragKeyword = global::clojure.lang.Keyword.intern(null, "on-drag");
		OnClickKeyword = global::clojure.lang.Keyword.intern(null, "on-click");
		DragTargetKeyword = global::clojure.lang.Keyword.intern(null, "drag-target?");
		SelectedKeyword = global::clojure.lang.Keyword.intern(null, "selected?");
		GroupRankByDragKeyword = global::clojure.lang.Keyword.intern(null, "group-rank-by-drag");
		DraggingKeyword = global::clojure.lang.Keyword.intern(null, "dragging?");
		DissocVar = global::clojure.lang.RT.var("clojure.core", "dissoc");
	}
	
	public CardDragStateRemover() {
	}
	
	public override object invoke(object card) {
		// dissoc ignores keys the card does not have, so a card that was never decorated comes
		// back with equal contents. Other keys, such as :card, stay untouched.
		return ((global::clojure.lang.IFn)DissocVar.getRawRoot()).invoke(card, DraggingKeyword, SelectedKeyword, DragTargetKeyword, OnClickKeyword, OnDragKeyword, DraggingOffsetKeyword, GroupRankByDragKeyword);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}
