/// <summary>
/// Builds the drag interaction and takes exactly four arguments. The keywords cover the drag event,
/// the card-dragging and selected-id design state, and the group rank produced while dragging.
/// </summary>
public class DragInteractionBuilder : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword HyperlinkTypeKeyword;
	internal static global::clojure.lang.Keyword EventIdKeyword;
	internal static global::clojure.lang.Keyword StartLineKeyword;
	internal static global::clojure.lang.Keyword InteractTypeKeyword;
	internal static global::clojure.lang.Keyword CanMultiDragKeyword;
	internal static global::clojure.lang.Keyword SourceSpanKeyword;
	internal static global::clojure.lang.Keyword CardDragTypeKeyword;
	internal static global::clojure.lang.Keyword CardDraggingKeyword;
	internal static global::clojure.lang.Keyword ElseKeyword;
	internal static global::clojure.lang.Keyword DraggingOffsetKeyword;
	internal static global::clojure.lang.Keyword EndColumnKeyword;
	internal static global::clojure.lang.Keyword CardSelectorTypeKeyword;
	internal static global::clojure.lang.Keyword CardIdKeyword;
	internal static global::clojure.lang.Keyword OnDragKeyword;
	internal static global::clojure.lang.Keyword NewCardInteractKeyword;
	internal static global::clojure.lang.Keyword OnClickKeyword;
	internal static global::clojure.lang.Keyword ColumnKeyword;
	internal static global::clojure.lang.Keyword CardKeyword;
	internal static global::clojure.lang.Keyword GroupRankKeyword;
	internal static global::clojure.lang.Keyword NewGroupRankKeyword;
	internal static global::clojure.lang.Keyword LineKeyword;
	internal static global::clojure.lang.Keyword LocalPositionNowKeyword;
	internal static global::clojure.lang.Keyword IdKeyword;
	internal static global::clojure.lang.Keyword DragTargetKeyword;
	internal static global::clojure.lang.Keyword EndLineKeyword;
	internal static global::clojure.lang.Keyword StartColumnKeyword;
	internal static global::clojure.lang.Keyword DraggingBasicOffsetKeyword;
	internal static global::clojure.lang.Keyword InteractTypeDragKeyword;
	internal static global::clojure.lang.Keyword DragStopKeyword;
	internal static global::clojure.lang.Keyword DragKeyword;
	internal static global::clojure.lang.Keyword LocalPositionStartKeyword;
	internal static global::clojure.lang.Keyword SelectedKeyword;
	internal static global::clojure.lang.Keyword CardSelectedIdsKeyword;
	internal static global::clojure.lang.Keyword GroupRankByDragKeyword;
	internal static global::clojure.lang.Keyword DraggingKeyword;
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var ContainsVar;
	internal static global::clojure.lang.Var MapvVar;
	internal static global::clojure.lang.Var MinusVar;
	internal static global::clojure.lang.Var NotVar;
	internal static global::clojure.lang.Var ReduceVar;
	internal static global::clojure.lang.Var PartialVar;
	internal static global::clojure.lang.Var AssocVar;
	internal static global::clojure.lang.Var SeqVar;
	internal static global::clojure.lang.Var MapVar;
	internal static global::clojure.lang.Var PlusVar;
	internal static global::clojure.lang.Var EqualsVar;
	internal static global::clojure.lang.Var SeqPredVar;
	internal static global::clojure.lang.Var ConjVar;
	static DragInteractionBuilder() {
		HyperlinkTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink", "type");
		EventIdKeyword = global::clojure.lang.Keyword.intern(null, "event-id");
		StartLineKeyword = global::clojure.lang.Keyword.intern(null, "start-line");
		InteractTypeKeyword = global::clojure.lang.Keyword.intern(null, "interact-type");
		CanMultiDragKeyword = global::clojure.lang.Keyword.intern(null, "can-multi-drag?");
		SourceSpanKeyword = global::clojure.lang.Keyword.intern(null, "source-span");
		CardDragTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "card-drag");
		CardDraggingKeyword = global::clojure.lang.Keyword.intern("design", "card-dragging");
		ElseKeyword = global::clojure.lang.Keyword.intern(null, "else");
		DraggingOffsetKeyword = global::clojure.lang.Keyword.intern(null, "dragging-offset");
		EndColumnKeyword = global::clojure.lang.Keyword.intern(null, "end-column");
		CardSelectorTypeKeyword = global::clojure.lang.Keyword.intern("hyperlink.type", "card-selector");
		CardIdKeyword = global::clojure.lang.Keyword.intern(null, "card-id");
		OnDragKeyword = global::clojure.lang.Keyword.intern(null, "on-drag");
		NewCardInteractKeyword = global::clojure.lang.Keyword.intern("event-id", "new-card-interact");
		OnClickKeyword = global::clojure.lang.Keyword.intern(null, "on-click");
		ColumnKeyword = global::clojure.lang.Keyword.intern(null, "column");
		CardKeyword = global::clojure.lang.Keyword.intern(null, "card");
		GroupRankKeyword = global::clojure.lang.Keyword.intern(null, "group-rank");
		NewGroupRankKeyword = global::clojure.lang.Keyword.intern(null, "f-new-group-rank");
		LineKeyword = global::clojure.lang.Keyword.intern(null, "line");
		LocalPositionNowKeyword = global::clojure.lang.Keyword.intern("drag", "local-position-now");
		IdKeyword = global::clojure.lang.Keyword.intern(null, "id");
		DragTargetKeyword = global::clojure.lang.Keyword.intern(null, "drag-target?");
		EndLineKeyword = global::clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = global::clojure.lang.Keyword.intern(null, "start-column");
		DraggingBasicOffsetKeyword = global::clojure.lang.Keyword.intern(null, "dragging-basic-offset");
		InteractTypeDragKeyword = global::clojure.lang.Keyword.intern("interact-type", "drag");
		DragStopKeyword = global::clojure.lang.Keyword.intern("drag", "stop?");
		DragKeyword = global::clojure.lang.Keyword.intern(null, "drag");
		LocalPositionStartKeyword = global::clojure.lang.Keyword.intern("drag", "local-position-start");
		SelectedKeyword = global::clojure.lang.Keyword.intern(null, "selected?");
		CardSelectedIdsKeyword = global::clojure.lang.Keyword.intern("design", "card-selected-ids");
		GroupRankByDragKeyword = global::clojure.lang.Keyword.intern(null, "group-rank-by-drag");
		DraggingKeyword = global::clojure.lang.Keyword.intern(null, "dragging?");
		NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
		ContainsVar = global::clojure.lang.RT.var("clojure.core", "contains?");
		MapvVar = global::clojure.lang.RT.var("clojure.core", "mapv");
		MinusVar = global::clojure.lang.RT.var("clojure.core", "-");
		NotVar = global::clojure.lang.RT.var("clojure.core", "not");
		ReduceVar = global::clojure.lang.RT.var("clojure.core", "reduce");
		PartialVar = global::clojure.lang.RT.var("clojure.core", "partial");
		AssocVar = global::clojure.lang.RT.var("clojure.core", "assoc");
		SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
		MapVar = global::clojure.lang.RT.var("clojure.core", "map");
		PlusVar = global::clojure.lang.RT.var("clojure.core", "+");
		EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
		SeqPredVar = global::clojure.lang.RT.var("clojure.core", "seq?");
		ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
	}
	
	public DragInteractionBuilder() {
	}
	
	public override bool HasArity(int arity) {
		if (arity != 4) {
			return false;
		}
		
		return true;
	}
}
