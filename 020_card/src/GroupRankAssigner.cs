/// <summary>
/// Computes the group rank for cards dropped at pointer x, and holds the card filters it uses. The
/// cards are split by id into dragged and other cards, and the other card nearest to x is found
/// through CardOffsetVectorizer and SmallerAbsoluteSelector. That card's group rank is reused when
/// the distance limit and the reuse function allow it; otherwise a rank offset by half a step is
/// returned. DraggedCard and NotDraggedCard are the id-set filters, also used by
/// DragInteractionBuilder.
/// </summary>
public class GroupRankAssigner : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword StartLineKeyword;
	internal static global::clojure.lang.Keyword SourceSpanKeyword;
	internal static global::clojure.lang.Keyword EndColumnKeyword;
	internal static global::clojure.lang.Keyword MaxXToReuseGroupKeyword;
	internal static global::clojure.lang.Keyword StepToCreateGroupRankKeyword;
	internal static global::clojure.lang.Keyword ColumnKeyword;
	internal static global::clojure.lang.Keyword GroupRankKeyword;
	internal static global::clojure.lang.Keyword LineKeyword;
	internal static global::clojure.lang.Keyword CanReuseKeyword;
	internal static global::clojure.lang.Keyword EndLineKeyword;
	internal static global::clojure.lang.Keyword StartColumnKeyword;
	internal static global::clojure.lang.Keyword PositionKeyword;
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var FirstVar;
	internal static global::clojure.lang.Var ConstantlyVar;
	internal static global::clojure.lang.Var MinusVar;
	internal static global::clojure.lang.Var ReduceVar;
	internal static global::clojure.lang.Var DivideVar;
	internal static global::clojure.lang.Var SeqVar;
	internal static global::clojure.lang.Var MapVar;
	internal static global::clojure.lang.Var FilterVar;
	internal static global::clojure.lang.Var PlusVar;
	internal static global::clojure.lang.Var EqualsVar;
	internal static global::clojure.lang.Var SeqPredVar;
	internal static global::clojure.lang.Var NotEqualsVar;
	internal static global::clojure.lang.Var MultiplyVar;
	internal static global::clojure.lang.Var LessVar;
	static GroupRankAssigner() {
		StartLineKeyword = global::clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = global::clojure.lang.Keyword.intern(null, "source-span");
		EndColumnKeyword = global::clojure.lang.Keyword.intern(null, "end-column");
		MaxXToReuseGroupKeyword = global::clojure.lang.Keyword.intern(null, "max-x-to-reuse-group");
		StepToCreateGroupRankKeyword = global::clojure.lang.Keyword.intern(null, "step-to-create-group-rank");
		ColumnKeyword = global::clojure.lang.Keyword.intern(null, "column");
		GroupRankKeyword = global::clojure.lang.Keyword.intern(null, "group-rank");
		LineKeyword = global::clojure.lang.Keyword.intern(null, "line");
		CanReuseKeyword = global::clojure.lang.Keyword.intern(null, "f-can-reuse?");
		EndLineKeyword = global::clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = global::clojure.lang.Keyword.intern(null, "start-column");
		PositionKeyword = global::clojure.lang.Keyword.intern(null, "position");
		NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
		FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
		ConstantlyVar = global::clojure.lang.RT.var("clojure.core", "constantly");
		MinusVar = global::clojure.lang.RT.var("clojure.core", "-");
		ReduceVar = global::clojure.lang.RT.var("clojure.core", "reduce");
		DivideVar = global::clojure.lang.RT.var("clojure.core", "/");
		SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
		MapVar = global::clojure.lang.RT.var("clojure.core", "map");
		FilterVar = global::clojure.lang.RT.var("clojure.core", "filter");
		PlusVar = global::clojure.lang.RT.var("clojure.core", "+");
		EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
		SeqPredVar = global::clojure.lang.RT.var("clojure.core", "seq?");
		NotEqualsVar = global::clojure.lang.RT.var("clojure.core", "not=");
		MultiplyVar = global::clojure.lang.RT.var("clojure.core", "*");
		LessVar = global::clojure.lang.RT.var("clojure.core", "<");
	}
	
	public GroupRankAssigner() {
	}
	
	/// <summary>
	/// The group rank of cards dropped at x: the group of the nearest other card when it lies within
	/// max-x-to-reuse-group and f-can-reuse? takes the dragged cards into it; else a new rank half a
	/// step beside that group, on the side of the drop.
	/// </summary>
	public override object invoke(object opts, object cards, object dragged, object x) {
		object isSeq = ((global::clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(opts);
		// Options given as a key-value sequence are turned into a hash map, while a map or nil is
		// used as it is.
		object o = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(opts)) : opts;
		// nil means there is no distance limit, so every nearest card counts as near.
		object maxX = global::clojure.lang.RT.get(o, MaxXToReuseGroupKeyword);
		// step defaults to 1, so a new rank sits 1/2 away from the nearest group.
		object step = global::clojure.lang.RT.get(o, StepToCreateGroupRankKeyword, 1L);
		// Without f-can-reuse? every near group may be reused.
		object canReuse = global::clojure.lang.RT.get(o, CanReuseKeyword, ((global::clojure.lang.IFn)ConstantlyVar.getRawRoot()).invoke(true));
		object others = ((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new global::NotDraggedCard() { Dragged = dragged }, cards);
		// draggedCards and others come from the same cards, split by whether the nested :card :id
		// is in dragged.
		object draggedCards = ((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new global::DraggedCard() { Dragged = dragged }, cards);
		global::CardOffsetVectorizer dx = new global::CardOffsetVectorizer();
		dx.OffsetFn = new global::CardPositionGetter();
		dx.Offset = x;
		// The [position-x minus x, card] pairs of the other cards are reduced to the one nearest
		// x.
		object nearestPair = ((global::clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(new global::SmallerAbsoluteSelector(), ((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(dx, others));
		// nil means there are no other cards, because reduce over an empty sequence calls the
		// selector with no arguments and that returns nil. The rank of the first card in cards is
		// then returned, and for empty cards that is nil.
		if (nearestPair == null) {
			return ((global::clojure.lang.IFn)GroupRankKeyword).invoke(((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(cards));
		}
		object d = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(nearestPair, 0L, null);
		object nearest = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(nearestPair, 1L, null);
		// The rank is read from the card map itself under :group-rank, while dragged status is
		// read from the nested :card :id.
		object rank = GroupRankKeyword.invoke(nearest);
		global::KeywordEqualsPredicate sameGroup = new global::KeywordEqualsPredicate();
		sameGroup.KeyAccessor = GroupRankKeyword;
		sameGroup.ExpectedValue = rank;
		// groupCards are the other cards that share that rank, the nearest card included, and they
		// are passed to the reuse function.
		object groupCards = ((global::clojure.lang.IFn)FilterVar.getRawRoot()).invoke(sameGroup, others);
		// Example: d -30 gives 30. With max-x-to-reuse-group 50, 30 < 50 counts as near, while d
		// 60 does not.
		object absD = global::clojure.lang.Numbers.isNeg(d) ? global::clojure.lang.Numbers.minus(d) : d;
		object near = maxX == null ? (object)true : ((global::clojure.lang.IFn)LessVar.getRawRoot()).invoke(absD, maxX);
		// The reuse function is called as (f nearest draggedCards groupCards), and only when the
		// card is near. A false near is passed on unchanged as the decision.
		object reuse = (near is bool ? (bool)near : near != null) ? ((global::clojure.lang.IFn)canReuse).invoke(nearest, draggedCards, groupCards) : near;
		// Example of a new rank with rank 2 and step 1: (/ 1 2) is the ratio 1/2, so d -4 gives 2
		// - 1/2 = 3/2, and d 3 or 0 gives 5/2.
		if ((reuse is bool ? (bool)reuse : reuse != null)) {
			return rank;
		}
		// nearest to the right of the drop (d > 0) puts the new group on its left, a higher rank
		return ((global::clojure.lang.IFn)PlusVar.getRawRoot()).invoke(rank, ((global::clojure.lang.IFn)MultiplyVar.getRawRoot()).invoke(global::clojure.lang.Numbers.isNeg(d) ? -1L : 1L, ((global::clojure.lang.IFn)DivideVar.getRawRoot()).invoke(step, 2L)));
	}
	public override bool HasArity(int arity) {
		if (arity != 4) {
			return false;
		}
		
		return true;
	}
}

/// <summary>
/// True for a card whose id is in Dragged.
/// </summary>
public class DraggedCard : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword CardKeyword = global::clojure.lang.Keyword.intern(null, "card");
	internal static global::clojure.lang.Keyword IdKeyword = global::clojure.lang.Keyword.intern(null, "id");
	internal static global::clojure.lang.Var ContainsVar = global::clojure.lang.RT.var("clojure.core", "contains?");
	/// <summary>
	/// Collection of ids tested with contains?, so a set or a map keyed by id works, while a vector
	/// would be tested by index.
	/// </summary>
	internal object Dragged;
	public override object invoke(object card) {
		return ((global::clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(Dragged, ((global::clojure.lang.IFn)IdKeyword).invoke(((global::clojure.lang.IFn)CardKeyword).invoke(card)));
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}

/// <summary>
/// True for a card whose id is not in Dragged.
/// </summary>
public class NotDraggedCard : global::clojure.lang.AFunction {
	internal object Dragged;
	public override object invoke(object card) {
		// Builds a DraggedCard with the same ids on each call and turns the inverse of its
		// truthiness into a boolean.
		return global::clojure.lang.RT.booleanCast(new DraggedCard() { Dragged = Dragged }.invoke(card)) ? global::Magic.Constants.False : global::Magic.Constants.True;
	}
	public override bool HasArity(int arity) {
		return arity == 1;
	}
}
