/// <summary>
/// A two-argument reducing step over an accumulator [position group group-rank] and one card. When
/// the card's id, read from its nested :card map, equals TargetId, the card itself replaces the
/// first slot. Otherwise the card is conj'ed onto the second slot if NeedsReorder is truthy for its
/// id, or onto the third slot if not. Each call returns a new three-slot vector.
/// </summary>
public class CardOrderPicker : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword ElseKeyword;
	internal static global::clojure.lang.Keyword CardKeyword;
	internal static global::clojure.lang.Keyword IdKeyword;
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var EqualsVar;
	internal static global::clojure.lang.Var ConjVar;
	internal object TargetId;
	/// <summary>
	/// A one-argument predicate on card ids, and it must be callable whenever a card's id differs
	/// from TargetId.
	/// </summary>
	internal object NeedsReorder;
	static CardOrderPicker() {
		ElseKeyword = global::clojure.lang.Keyword.intern(null, "else");
		CardKeyword = global::clojure.lang.Keyword.intern(null, "card");
		IdKeyword = global::clojure.lang.Keyword.intern(null, "id");
		NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
		EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
		ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
	}
	
	public CardOrderPicker() {
	}
	
	public override global::clojure.lang.APersistentVector invokeTyped(object p__11449, object card) {
		object entry = p__11449;
		// nth uses a nil default, so a shorter or nil accumulator yields nil slots, and conj onto
		// a nil slot starts a list.
		object position = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
		object group = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
		object group_rank = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 2L, null);
		object card_id = ((global::clojure.lang.IFn)IdKeyword).invoke(((global::clojure.lang.IFn)CardKeyword).invoke(card));
		object group_has_card = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(TargetId, card_id);
		global::clojure.lang.APersistentVector result;
		if (!(group_has_card is bool ? (bool)group_has_card : group_has_card != null)) {
			object reorder = ((global::clojure.lang.IFn)NeedsReorder).invoke(card_id);
			result = (reorder is bool ? (bool)reorder : reorder != null) ? (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(position, ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(group, card), group_rank) : (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(position, group, ((global::clojure.lang.IFn)ConjVar.getRawRoot()).invoke(group_rank, card));
		}
		else {
			result = (global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(card, group, group_rank);
		}
		return result;
	}
	
	public override object invoke(object p__11449, object card) {
		return invokeTyped(p__11449, card);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		
		return true;
	}
}
