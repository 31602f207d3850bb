/// <summary>
/// Decides whether a card may join a dragged combination. The card, the drag_offset items and the
/// group_rank items are gathered into one sequence, which fails if it holds more than eight
/// entries. An empty or nil drag_offset passes without further checks. Otherwise the
/// :design/f-card-combis function from the options is asked for the combinations of their :card
/// values in the context's :state, and the check passes unless the first result's :combi-type is
/// :unplayable.
/// </summary>
public class CardCombiValidator : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword CardCombisKeyword;
	internal static global::clojure.lang.Keyword StateKeyword;
	internal static global::clojure.lang.Keyword CardKeyword;
	internal static global::clojure.lang.Keyword UnplayableKeyword;
	internal static global::clojure.lang.Keyword CombiTypeKeyword;
	internal static global::clojure.lang.Var FirstVar;
	internal static global::clojure.lang.Var ConcatVar;
	internal static global::clojure.lang.Var SeqVar;
	internal static global::clojure.lang.Var MapVar;
	internal static global::clojure.lang.Var CountVar;
	internal static global::clojure.lang.Var SeqPredVar;
	internal static global::clojure.lang.Var ConjVar;
	internal static global::clojure.lang.Var NotEqualsVar;
	internal static global::clojure.lang.Var EmptyPredVar;
	static CardCombiValidator() {
		CardCombisKeyword = global::clojure.lang.Keyword.intern("design", "f-card-combis");
		StateKeyword = global::clojure.lang.Keyword.intern(null, "state");
		CardKeyword = global::clojure.lang.Keyword.intern(null, "card");
		UnplayableKeyword = global::clojure.lang.Keyword.intern(null, "unplayable");
		CombiTypeKeyword = global::clojure.lang.Keyword.intern(null, "combi-type");
		FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
		ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");
		SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
		MapVar = global::clojure.lang.RT.var("clojure.core", "map");
		CountVar = global::clojure.lang.RT.var("clojure.core", "count");
		SeqPredVar = global::clojure.lang.RT.var("clojure.core", "seq?");
		ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
		NotEqualsVar = global::clojure.lang.RT.var("clojure.core", "not=");
		EmptyPredVar = global::clojure.lang.RT.var("clojure.core", "empty?");
	}
	
	public CardCombiValidator() {
	}
	
	public override object invoke(object p__11624, object p__11625, object card, object drag_offset, object group_rank) {
		object options = p__11624;
		object options_is_seq = ((global::clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(options);
		// options may arrive as a sequence of alternating keys and values. seq? turns that form
		// into a hash map, while a map or nil is used as it is.
		object options_map = (options_is_seq is bool ? (bool)options_is_seq : options_is_seq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)options)) : options;
		object f_card_combis = global::clojure.lang.RT.get(options_map, CardCombisKeyword);
		object context = p__11625;
		object context_is_seq = ((global::clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(context);
		object context_map = (context_is_seq is bool ? (bool)context_is_seq : context_is_seq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)context)) : context;
		object state = global::clojure.lang.RT.get(context_map, StateKeyword);
		// concat yields a seq, and conj on a seq adds to the front, so card comes first. A
		// drag_offset of 3 items and a group_rank of 4 give 8 entries and pass; 3 and 5 give 9 and
		// fail.
		object cards_combine = ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(((global::clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(drag_offset, group_rank), card);
		bool at_most_eight = global::clojure.lang.Numbers.lte((long)global::clojure.lang.RT.count(cards_combine), 8L);
		object result;
		
		if (!at_most_eight) {
			// at_most_eight is false on this branch, so the result is always False.
			result = at_most_eight ? Magic.Constants.True : Magic.Constants.False;
		}
		else {
			// empty? is true for nil and for an empty collection, and that true value is returned
			// directly as the result.
			object offset_empty = ((global::clojure.lang.IFn)EmptyPredVar.getRawRoot()).invoke(drag_offset);
			
			if (!(offset_empty is bool ? (bool)offset_empty : offset_empty != null)) {
				// options must carry a function under :design/f-card-combis whenever drag_offset
				// is non-empty, since it is cast and called here. The function gets the state and
				// the :card of each gathered entry, with the card's own :card first.
				object card_combi_types = ((global::clojure.lang.IFn)CombiTypeKeyword).invoke(((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((global::clojure.lang.IFn)f_card_combis).invoke(state, ((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(CardKeyword, cards_combine))));
				// If the function returns an empty sequence or nil, first gives nil, :combi-type
				// of nil is nil, and the check passes.
				object not_unplayable = ((global::clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(UnplayableKeyword, card_combi_types);
				result = (not_unplayable is bool ? (bool)not_unplayable : not_unplayable != null) ? Magic.Constants.True : Magic.Constants.False;
			}
			else {
				result = offset_empty;
			}
		}
		return result;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 5) {
			return false;
		}
		
		return true;
	}
}
