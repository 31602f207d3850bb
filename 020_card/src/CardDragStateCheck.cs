/// <summary>
/// Decorates one card for the drag-and-select view, using state that the caller puts in its fields
/// before mapping it over the cards. The id is read from the nested :card map. :selected?,
/// :on-click and :on-drag are always set, while the dragging, target and new-rank keys are added
/// only when the matching field applies to this id. The fields are fixed for the instance, so every
/// card of one mapping sees the same drag snapshot.
/// </summary>
public class CardDragStateCheck : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword HyperlinkTypeKeyword;
	internal static global::clojure.lang.Keyword CardDragTypeKeyword;
	internal static global::clojure.lang.Keyword DraggingOffsetKeyword;
	internal static global::clojure.lang.Keyword CardSelectorTypeKeyword;
	internal static global::clojure.lang.Keyword CardIdKeyword;
	internal static global::clojure.lang.Keyword OnDragKeyword;
	internal static global::clojure.lang.Keyword OnClickKeyword;
	internal static global::clojure.lang.Keyword CardKeyword;
	internal static global::clojure.lang.Keyword GroupRankKeyword;
	internal static global::clojure.lang.Keyword IdKeyword;
	internal static global::clojure.lang.Keyword DragTargetKeyword;
	internal static global::clojure.lang.Keyword SelectedKeyword;
	internal static global::clojure.lang.Keyword GroupRankByDragKeyword;
	internal static global::clojure.lang.Keyword DraggingKeyword;
	internal static global::clojure.lang.Var ContainsVar;
	internal static global::clojure.lang.Var NotVar;
	internal static global::clojure.lang.Var AssocVar;
	internal static global::clojure.lang.Var EqualsVar;
	/// <summary>
	/// Offset vector stored as :dragging-offset on dragged cards while no new rank is set.
	/// </summary>
	internal object CardState;
	/// <summary>
	/// Collection of dragged ids, tested with contains?. nil means no card is dragged.
	/// </summary>
	internal object DraggingState;
	/// <summary>
	/// New rank for the dragged cards. While it is nil the dragged cards get an offset; once it is
	/// set they get :group-rank-by-drag instead, so the two never appear together.
	/// </summary>
	internal object GroupRankState;
	internal object DragTargetState;
	/// <summary>
	/// Selected ids. contains? on nil gives false, so with no selection every card has :selected?
	/// false.
	/// </summary>
	internal object SelectedState;
	internal object CardIdState;
	static CardDragStateCheck() {
		HyperlinkTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink", "type");
		CardDragTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "card-drag");
		DraggingOffsetKeyword = global::clojure.lang.Keyword.intern(null, "dragging-offset");
		CardSelectorTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "card-selector");
		CardIdKeyword = global::clojure.lang.Keyword.intern(null, "card-id");
		OnDragKeyword = global::clojure.lang.Keyword.intern(null, "on-drag");
		OnClickKeyword = global::clojure.lang.Keyword.intern(null, "on-click");
		CardKeyword = global::clojure.lang.Keyword.intern(null, "card");
		GroupRankKeyword = global::clojure.lang.Keyword.intern(null, "group-rank");
		IdKeyword = global::clojure.lang.Keyword.intern(null, "id");
		DragTargetKeyword = global::clojure.lang.Keyword.intern(null, "drag-target?");
		SelectedKeyword = global::clojure.lang.Keyword.intern(null, "selected?");
		GroupRankByDragKeyword = global::clojure.lang.Keyword.intern(null, "group-rank-by-drag");
		DraggingKeyword = global::clojure.lang.Keyword.intern(null, "dragging?");
		ContainsVar = global::clojure.lang.RT.var("clojure.core", "contains?");
		NotVar = global::clojure.lang.RT.var("clojure.core", "not");
		AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
		EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
	}
	
	public CardDragStateCheck() {
	}
	
	/// <summary>
	/// One hand card of a drag game: selected when its id is selected, a click selects it, a drag
	/// drags it; the dragged cards follow the drag's offset, the card under the drop is the drag
	/// target, and a finished drag gives the dragged cards their new group rank.
	/// </summary>
	public override object invoke(object card) {
		object id = ((global::clojure.lang.IFn)IdKeyword).invoke(((global::clojure.lang.IFn)CardKeyword).invoke(card));
		// The click and drag hyperlink maps differ only in their :hyperlink/type keyword, and both
		// carry the card's id under :card-id.
		object c = ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(card, SelectedKeyword, ((global::clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(SelectedState, id), OnClickKeyword, global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, CardSelectorTypeKeyword, CardIdKeyword, id), OnDragKeyword, global::clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKeyword, CardDragTypeKeyword, CardIdKeyword, id));
		object dragging = ((global::clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(DraggingState, id);
		bool isDragging = (dragging is bool ? (bool)dragging : dragging != null);
		if (isDragging && GroupRankState == null) {
			c = ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(c, DraggingKeyword, true, DraggingOffsetKeyword, CardState);
		}
		// With no target set and a card lacking an :id, (= nil nil) is true, so that card is
		// marked as target.
		object target = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(DragTargetState, id);
		if ((target is bool ? (bool)target : target != null)) {
			c = ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(c, DragTargetKeyword, true);
		}
		// Example: DraggingState #{7} and GroupRankState 5/2 give card 7 :group-rank-by-drag 5/2
		// and no :dragging? key.
		if (isDragging && GroupRankState != null) {
			c = ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(c, GroupRankByDragKeyword, GroupRankState);
		}
		return c;
	}
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		
		return true;
	}
}
