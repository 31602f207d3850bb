/// <summary>
/// Builds the per-card view of a hand for click selection and dragging. The drag in progress is
/// taken from the context, or else from a drag event that has just stopped. From it the code
/// derives the set of dragged ids, their offset, the target card and, on the stop event, the new
/// group rank. These values are stored on one CardDragStateCheck, which is then mapped lazily over
/// the cards, so each card is decorated from the same snapshot.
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
	
	/// <summary>
	/// cards-with-click-and-drag: hand cards that a click selects and a drag moves. While a drag
	/// lasts (ctx :design/card-dragging) the dragged cards (the selected ones too, where several may
	/// be dragged) carry its offset and the card nearest the drop is the target; when the drag stops
	/// (a new-card-interact drag event with :drag/stop?) they get the new group rank of the drop.
	/// </summary>
	public override object invoke(object dragCfg, object ctxArg, object @event, object cards) {
		object isSeq = ((global::clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(ctxArg);
		// A context given as a sequence of keys and values is turned into a hash map, while a map
		// or nil passes through unchanged.
		object ctx = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(ctxArg)) : ctxArg;
		// The selected ids are passed on even when nothing is dragged, so :selected? is set in
		// every case.
		object selected = global::clojure.lang.RT.get(ctx, CardSelectedIdsKeyword);
		object drag = global::clojure.lang.RT.get(ctx, CardDraggingKeyword);
		object stopped = null;
		// The event counts as stopped only if all three tests hold: event id
		// :event-id/new-card-interact, interact type :interact-type/drag, and a truthy :drag/stop?
		// in the event's :drag map. The && stops at the first test that fails.
		if (global::clojure.lang.RT.booleanCast(((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(NewCardInteractKeyword, EventIdKeyword.invoke(@event))) && global::clojure.lang.RT.booleanCast(((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(InteractTypeDragKeyword, InteractTypeKeyword.invoke(@event))) && global::clojure.lang.RT.booleanCast(DragStopKeyword.invoke(DragKeyword.invoke(@event)))) {
			stopped = DragKeyword.invoke(@event);
		}
		// An ongoing drag in the context takes priority over the stopped event. When both are nil,
		// no drag state is set and the cards get only selection and hyperlink keys.
		object d = drag ?? stopped;
		global::CardDragStateCheck f = new global::CardDragStateCheck();
		f.SelectedState = selected;
		if (d != null) {
			object draggedId = CardIdKeyword.invoke(d);
			// Several cards move together only when the config allows it and the grabbed card is
			// selected. Example: with selected #{1 2}, grabbing 2 gives #{1 2} and grabbing 3
			// gives #{3}.
			bool multi = global::clojure.lang.RT.booleanCast(CanMultiDragKeyword.invoke(dragCfg)) && global::clojure.lang.RT.booleanCast(((global::clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(selected, draggedId));
			// A single grabbed id is wrapped in a hash set, so DraggedCard and CardDragStateCheck
			// can test it with contains? in the same way as the selection.
			object dragged = multi ? selected : (object)global::clojure.lang.PersistentHashSet.create(draggedId);
			object now = LocalPositionNowKeyword.invoke(d);
			// Pointer movement per axis, now minus start, and mapv stops at the shorter vector.
			// Example: start [10 5] and now [40 8] give [30 3].
			object move = ((global::clojure.lang.IFn)MapvVar.getRawRoot()).invoke(MinusVar.getRawRoot(), now, LocalPositionStartKeyword.invoke(d));
			object basic = DraggingBasicOffsetKeyword.invoke(dragCfg) ?? global::clojure.lang.RT.vector(0L, 0L, 0L);
			// Only the first component of the current pointer position is used, both to find the
			// nearest card and, on stop, to compute the new rank.
			object x = global::clojure.lang.RT.first(now);
			f.DraggingState = dragged;
			// The offset is the base plus the movement on each axis, again cut to the shorter
			// vector. The default base [0 0 0] and movement [30 3] give [30 3].
			f.CardState = ((global::clojure.lang.IFn)MapvVar.getRawRoot()).invoke(PlusVar.getRawRoot(), basic, move);
			global::CardOffsetVectorizer dx = new global::CardOffsetVectorizer();
			dx.OffsetFn = new global::CardPositionGetter();
			dx.Offset = x;
			// Non-dragged cards become [x distance, card] pairs and are reduced to the pair with
			// the smallest absolute distance. On a tie the later card wins, and with no
			// non-dragged cards reduce returns nil. Example: distances -3 and 2 pick the card at
			// 2.
			object nearest = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "reduce").getRawRoot()).invoke(new global::SmallerAbsoluteSelector(), ((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(dx, ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "filter").getRawRoot()).invoke(new global::NotDraggedCard() { Dragged = dragged }, cards)));
			// With a nil pair, nth, :card and :id all yield nil, so no target id is set.
			f.DragTargetState = IdKeyword.invoke(CardKeyword.invoke(((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(nearest, 1L, null)));
			// The rank is computed only on the stop event itself. While the context still reports
			// a drag, the offset branch of CardDragStateCheck applies instead.
			if (stopped != null && drag == null) {
				object fNewRank = NewGroupRankKeyword.invoke(dragCfg);
				object canReuse = ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "get").getRawRoot()).invoke(dragCfg, global::clojure.lang.Keyword.intern(null, "f-can-reuse?"));
				// When f-can-reuse? is configured, it is wrapped with partial over ctx and event.
				// A call (f nearest dragged group) from the rank function then reaches it as (f
				// ctx event nearest dragged group). Without it the config goes on unchanged.
				object opts = canReuse == null ? dragCfg : ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(dragCfg, global::clojure.lang.Keyword.intern(null, "f-can-reuse?"), ((global::clojure.lang.IFn)PartialVar.getRawRoot()).invoke(canReuse, ctx, @event));
				// The :f-new-group-rank function is called with the same argument order as
				// GroupRankAssigner.invoke: options, all cards, dragged ids and the pointer x.
				f.GroupRankState = ((global::clojure.lang.IFn)fNewRank).invoke(opts, cards, dragged, x);
				// The target is cleared once a rank is set, so no card that has an id is marked as
				// target on the stop event.
				f.DragTargetState = null;
			}
		}
		// map is lazy, so cards are decorated when the result is consumed, using the fields as
		// they stand when this method returns. f is not shared with any other call.
		return ((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(f, cards);
	}
	public override bool HasArity(int arity) {
		if (arity != 4) {
			return false;
		}
		
		return true;
	}
}
