/*
 * Builds follow trees: nested maps in which a node holds :cards (cards already fixed), :possible
 * {:cards-pool :select-count} (pick that many from the pool) and/or :children. PairTreeFunction
 * builds the tree for following a pair, using the pairs var. CardsTypeTreeFunction builds it for
 * one card type and passes vector types on to wide-tractor-tree. AppendTractorFunction walks an
 * existing tree: ChildrenFilterMapper maps a CardsFilterFunction over a node's children, which
 * removes the child's cards from the pool and calls back into AppendTractorFunction, so each level
 * works on a smaller pool. At a leaf it either attaches a new [:tractor level] subtree or raises
 * :select-count through PairPossibleUpdater. PairPossibleRefresher, ChildrenRemovalMapper and
 * CardsRemovalFilter repeat this pattern with a three-argument transform and no state.
 */
using System;
using clojure.lang;

/// <summary>
/// Bound as nornerio.eqw.core/pair-tree by core_expr_89; it holds no per-call state.
/// </summary>
public class PairTreeFunction : AFunction{
	internal static Keyword ChildrenKey;
	internal static Keyword CardsKey;
	internal static Keyword CardsPoolKey;
	internal static Keyword PossibleKey;
	internal static Keyword SelectCountKey;
	internal static Var PairsVar;
	internal static Var SetVar;
	internal static Var FirstVar;
	internal static Var MapVar;
	internal static Var CountVar;
	internal static Var EqualsVar;
	static PairTreeFunction(){
		ChildrenKey = RT.keyword((String)null,"children");
		CardsKey = RT.keyword((String)null,"cards");
		CardsPoolKey = RT.keyword((String)null,"cards-pool");
		PossibleKey = RT.keyword((String)null,"possible");
		SelectCountKey = RT.keyword((String)null,"select-count");
		PairsVar = RT.var("nornerio.eqw.core","pairs");
		SetVar = RT.var("clojure.core","set");
		FirstVar = RT.var("clojure.core","first");
		MapVar = RT.var("clojure.core","map");
		CountVar = RT.var("clojure.core","count");
		EqualsVar = RT.var("clojure.core","=");
	}

	public override clojure.lang.APersistentMap invokeTyped(object cards){
		// The pair count decides the shape of the result; PairsVar is resolved at call time, so
		// rebinding nornerio.eqw.core/pairs takes effect without rebuilding this object.
		object pairs = ((IFn)PairsVar.getRawRoot()).invoke(cards);
		clojure.lang.APersistentMap children;
		// The number of pairs picks the branch: none goes to case 0, one pair to case 1, and two
		// or more to the default branch, with one child per pair.
		switch(clojure.lang.RT.count(pairs))
		{
			case 0:
			// With no pairs, any two cards may be played. Exactly two cards are fixed as :cards;
			// any other count becomes a pool to choose 2 from. For example, 5 unpaired cards give
			// {:possible {:cards-pool cards :select-count 2}}.
			if(2L != clojure.lang.RT.count((object)cards))
			{
				children = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(
				(new object[]
				{
					PossibleKey,(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(
					(new object[]
					{
						CardsPoolKey,(object)(cards),SelectCountKey,2L
					}))
				}
				));
			}
			else
			{
				children = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(
				(new object[]
				{
					CardsKey,(object)(cards)
				}
				));
			}
			
			break;
			case 1:
			
			// The lone pair's cards, as a set, become the node's fixed :cards, so that pair is the
			// only play.
			object cardType = ((IFn)FirstVar.getRawRoot()).invoke(pairs);
			object typedCards = ((IFn)SetVar.getRawRoot()).invoke(cardType);
			children = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(
			(new object[]
			{
				CardsKey,(object)(typedCards)
			}
			));
			break;
			default:
			// With two or more pairs, each pair becomes a child through a new PairCardSet. map is
			// lazy, so :children holds a seq rather than a vector.
			children = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(
			(new object[]
			{
				ChildrenKey,((IFn)MapVar.getRawRoot()).invoke(new PairCardSet(), pairs)
			}
			));
			break;
		}
		
		return children;
	}
	
	/// <summary>
	/// Untyped entry point used when the var is called as a Clojure function.
	/// </summary>
	public override object invoke(Object cards){
		return invokeTyped(cards);
	}
	
				#region Metadata
						/// <summary>
						/// Only arity 1 (cards) is accepted.
						/// </summary>
						public override bool HasArity(int c){
		switch(c){
			case 1:
			return true;
		}
		return false;
	}
#endregion

}
namespace nornerio.eqw{
public static class core_expr_89{
	/// <summary>
	/// Binds pair-tree's root and metadata; must run before any caller resolves
	/// nornerio.eqw.core/pair-tree.
	/// </summary>
	public static void eval(){
		Var pairTree = RT.var("nornerio.eqw.core","pair-tree");
		pairTree.bindRoot(new PairTreeFunction());
		pairTree.setMeta(((clojure.lang.IPersistentMap)RT.mapUniqueKeys(((Object)Keyword.intern(null, "arglists")), ((Object)RT.list(((Object)RT.vector(((Object)Symbol.intern(null, "cards")))))), ((Object)Keyword.intern(null, "doc")), ((Object)"计算对子牌型跟牌树，要求 `cards` 的数量必须不小于2\n   * 跟牌方有对子时必须出对子，没有对子时出其他牌"), ((Object)Keyword.intern(null, "source-span")), ((Object)((clojure.lang.IPersistentMap)RT.mapUniqueKeys(((Object)Keyword.intern(null, "start-line")), ((Object)1387), ((Object)Keyword.intern(null, "start-column")), ((Object)2), ((Object)Keyword.intern(null, "end-line")), ((Object)1397), ((Object)Keyword.intern(null, "end-column")), ((Object)65)))), ((Object)Keyword.intern(null, "column")), ((Object)2), ((Object)Keyword.intern(null, "line")), ((Object)1387), ((Object)Keyword.intern(null, "file")), ((Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"))));
}
}
public static class core_expr_90{
	public static void eval(){}
}
}

public class CardsTypeTreeFunction : AFunction{
	internal static Keyword CardsKey;
	internal static Keyword CardsPoolKey;
	internal static Keyword PossibleKey;
	internal static Keyword SelectCountKey;
	internal static Var CardRankVar;
	internal static Var WideTractorTreeVar;
	internal static Var VectorPredVar;
	internal static Var PartialVar;
	internal static Var CountVar;
	internal static Var EqualsVar;
	static CardsTypeTreeFunction(){
		CardsKey = RT.keyword((String)null,"cards");
		CardsPoolKey = RT.keyword((String)null,"cards-pool");
		PossibleKey = RT.keyword((String)null,"possible");
		SelectCountKey = RT.keyword((String)null,"select-count");
		CardRankVar = RT.var("nornerio.eqw.core","card-rank");
		WideTractorTreeVar = RT.var("nornerio.eqw.core","wide-tractor-tree");
		VectorPredVar = RT.var("clojure.core","vector?");
		PartialVar = RT.var("clojure.core","partial");
		CountVar = RT.var("clojure.core","count");
		EqualsVar = RT.var("clojure.core","=");
	}

	/// <summary>
	/// state is the game state, c the card type being followed and cards the follower's usable
	/// cards.
	/// </summary>
	public override object invoke(Object state,Object c,Object cards){
		// card-rank's root is read once here and partially applied with state before
		// wide-tractor-tree receives it.
		object cardRank = CardRankVar.getRawRoot();
		object isVector = ((IFn)VectorPredVar.getRawRoot()).invoke(c);
		Object result;
		// A non-vector type is treated as a single card. Exactly one card is fixed as :cards; any
		// other count, zero included, becomes a pool to pick 1 from.
		if(!(isVector is bool ? (bool)isVector : isVector != null))
		{
			if(1L != RT.count((object)cards)){
				result = RT.mapUniqueKeys(
				(new object[]
				{
					PossibleKey,(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(
					(new object[]
					{
						CardsPoolKey,(object)(cards),SelectCountKey,1L
					}))
				}
				));
			} else {
				result = RT.mapUniqueKeys(
				(new object[]
				{
					CardsKey,(object)(cards)
				}
				));
			}
			
		} else {
			// Vector types go to wide-tractor-tree with state, a ranking function already bound to
			// state, the type and the cards; its result is returned unchanged.
			result = ((IFn)WideTractorTreeVar.getRawRoot()).invoke(state,((IFn)PartialVar.getRawRoot()).invoke(cardRank,state),c,cards);
		}
		
		return result;
	}
	
			#region Metadata
						/// <summary>
						/// Only arity 3 is accepted.
						/// </summary>
						public override bool HasArity(int c){
		switch(c){
			case 3:
			return true;
		}
		return false;
	}
#endregion

}
namespace nornerio.eqw{
public static class core_expr_91{
	public static void eval(){
		// Binds the root before the metadata, whose arglists name the arguments state, cards-type
		// and cards.
		Var cardsTypeTree = RT.var("nornerio.eqw.core","cards-type-tree");
		cardsTypeTree.bindRoot(new CardsTypeTreeFunction());
		cardsTypeTree.setMeta(((clojure.lang.IPersistentMap)RT.mapUniqueKeys(((Object)Keyword.intern(null, "arglists")), ((Object)RT.list(((Object)RT.vector(((Object)Symbol.intern(null, "state")), ((Object)Symbol.intern(null, "cards-type")), ((Object)Symbol.intern(null, "cards")))))), ((Object)Keyword.intern(null, "doc")), ((Object)"计算单一牌型 `cards-type` 的跟牌树，要求 `cards` 的数量必须不小于所跟牌型的张数"), ((Object)Keyword.intern(null, "source-span")), ((Object)((clojure.lang.IPersistentMap)RT.mapUniqueKeys(((Object)Keyword.intern(null, "start-line")), ((Object)1417), ((Object)Keyword.intern(null, "start-column")), ((Object)2), ((Object)Keyword.intern(null, "end-line")), ((Object)1424), ((Object)Keyword.intern(null, "end-column")), ((Object)57)))), ((Object)Keyword.intern(null, "column")), ((Object)2), ((Object)Keyword.intern(null, "line")), ((Object)1417), ((Object)Keyword.intern(null, "file")), ((Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"))));
}
}
public static class core_expr_92{
	public static void eval(){}
}
}

/// <summary>
/// Passed to update on a leaf's :possible map; PairCount must be set before the updater is used.
/// </summary>
public class PairPossibleUpdater : AFunction{
	internal static Keyword SelectCountKey;
	internal static Var UpdateVar;
	internal static Var PlusVar;
	internal static Var MultiplyVar;
	/// <summary>
	/// The tractor level taken from AppendTractorFunction's e; it is doubled before being added.
	/// </summary>
	internal Object PairCount;
	static PairPossibleUpdater(){
		SelectCountKey = RT.keyword((String)null,"select-count");
		UpdateVar = RT.var("clojure.core","update");
		PlusVar = RT.var("clojure.core","+");
		MultiplyVar = RT.var("clojure.core","*");
	}

	/// <summary>
	/// Adds two cards per tractor level to the pick count, so {:select-count 2} with PairCount 3
	/// becomes {:select-count 8}. Other keys of possible are kept as they are.
	/// </summary>
	public override object invoke(Object possible){
		return ((IFn)UpdateVar.getRawRoot()).invoke(possible,SelectCountKey,PlusVar.getRawRoot(),((IFn)MultiplyVar.getRawRoot()).invoke(PairCount,2L));
	}
	
			#region Metadata
						public override bool HasArity(int c){
		switch(c){
			case 1:
			return true;
		}
		return false;
	}
#endregion

}

/// <summary>
/// Per-child step of AppendTractorFunction's recursion. ChildrenFilterMapper creates one for each
/// children list and fills all four fields before mapping it.
/// </summary>
public class CardsFilterFunction : AFunction{
	internal static Keyword CardsKey;
	internal static Var SetVar;
	internal static Var RemoveVar;
	internal static Var SeqVar;
	internal static Var SeqPredVar;
	/// <summary>
	/// Called on each normalized child. AppendTractorFunction puts itself here, so the transform
	/// must accept (state, node, pool, level).
	/// </summary>
	internal Object Transform;
	internal Object state;
	/// <summary>
	/// The parent's remaining pool, from which this child's own cards are removed.
	/// </summary>
	internal Object Excluded;
	internal Object Context;
	static CardsFilterFunction(){
		CardsKey = RT.keyword((String)null,"cards");
		SetVar = RT.var("clojure.core","set");
		RemoveVar = RT.var("clojure.core","remove");
		SeqVar = RT.var("clojure.core","seq");
		SeqPredVar = RT.var("clojure.core","seq?");
	}

	/// <summary>
	/// node may be a map or a seq of alternating keys and values. The seq form is made into a hash
	/// map, as map destructuring does, and that map is what Transform receives.
	/// </summary>
	public override object invoke(Object node){
		object seqPred = ((IFn)SeqPredVar.getRawRoot()).invoke(node);
		object nodeMap;
		if(seqPred is bool ? (bool)seqPred : seqPred != null)
		{
			nodeMap = clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(node));
		} else {
			nodeMap = node;
		}
		
		object cards = RT.get(nodeMap,(Object)(CardsKey));
		// Keeps the pool entries that are not among the node's :cards and turns them into a set.
		// For example, pool #{a b c d} with node cards #{a b} gives #{c d}. A node without :cards
		// removes nothing, since (set nil) is empty.
		object remaining = ((IFn)SetVar.getRawRoot()).invoke(((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(cards),Excluded));
		// Recurses with the node as the new tree, the reduced pool and the unchanged context; the
		// result replaces this child.
		return ((IFn)Transform).invoke(state,nodeMap,remaining,Context);
	}
	
			#region Metadata
						public override bool HasArity(int c){
		switch(c){
			case 1:
			return true;
		}
		return false;
	}
#endregion

}

/// <summary>
/// Passed to update on :children, so it receives the current children collection and returns the
/// rewritten one.
/// </summary>
public class ChildrenFilterMapper : AFunction{
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword CardsKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Var SetVar;
	internal static Var RemoveVar;
	internal static Var SeqVar;
	internal static Var MapVar;
	internal static Var SeqPredVar;
	/// <summary>
	/// These four values are copied into every CardsFilterFunction this mapper creates; nothing
	/// else here reads them.
	/// </summary>
	internal Object Transform;
	internal Object state;
	internal Object Excluded;
	internal Object Context;
	static ChildrenFilterMapper(){
		StartLineKey = RT.keyword((String)null,"start-line");
		SourceSpanKey = RT.keyword((String)null,"source-span");
		EndColumnKey = RT.keyword((String)null,"end-column");
		ColumnKey = RT.keyword((String)null,"column");
		LineKey = RT.keyword((String)null,"line");
		CardsKey = RT.keyword((String)null,"cards");
		EndLineKey = RT.keyword((String)null,"end-line");
		StartColumnKey = RT.keyword((String)null,"start-column");
		SetVar = RT.var("clojure.core","set");
		RemoveVar = RT.var("clojure.core","remove");
		SeqVar = RT.var("clojure.core","seq");
		MapVar = RT.var("clojure.core","map");
		SeqPredVar = RT.var("clojure.core","seq?");
	}

	public override object invoke(Object children){
		// One filter, sharing the four fields, is mapped lazily over the children. The result is a
		// lazy seq even when children was a vector.
		return ((IFn)MapVar.getRawRoot()).invoke(((Object)((IObj)(object)new CardsFilterFunction(){
			Transform = ((Object)Transform),
			state = ((Object)state),
			Excluded = ((Object)Excluded),
			Context = ((Object)Context),
		}).withMeta(RT.mapUniqueKeys(LineKey,1460,ColumnKey,25,SourceSpanKey,RT.mapUniqueKeys(StartLineKey,1460,StartColumnKey,25,EndLineKey,1461,EndColumnKey,106)))),children);
	}
	
			#region Metadata
						public override bool HasArity(int c){
		switch(c){
			case 1:
			return true;
		}
		return false;
	}
#endregion

}

/// <summary>
/// Bound as append-tractor. It recurses through ChildrenFilterMapper and CardsFilterFunction rather
/// than by calling itself directly.
/// </summary>
public class AppendTractorFunction : AFunction{
	internal static Keyword ChildrenKey;
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword CardsKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Keyword TractorKey;
	internal static Keyword PossibleKey;
	internal static Keyword SelectCountKey;
	internal static Var SetVar;
	internal static Var UpdateVar;
	internal static Var CardsTypeTreeVar;
	internal static Var RemoveVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var MapVar;
	internal static Var PlusVar;
	internal static Var SeqPredVar;
	internal static Var MultiplyVar;
	internal static Var EmptyPredVar;
	static AppendTractorFunction(){
		ChildrenKey = RT.keyword((String)null,"children");
		StartLineKey = RT.keyword((String)null,"start-line");
		SourceSpanKey = RT.keyword((String)null,"source-span");
		EndColumnKey = RT.keyword((String)null,"end-column");
		ColumnKey = RT.keyword((String)null,"column");
		LineKey = RT.keyword((String)null,"line");
		CardsKey = RT.keyword((String)null,"cards");
		EndLineKey = RT.keyword((String)null,"end-line");
		StartColumnKey = RT.keyword((String)null,"start-column");
		TractorKey = RT.keyword((String)null,"tractor");
		PossibleKey = RT.keyword((String)null,"possible");
		SelectCountKey = RT.keyword((String)null,"select-count");
		SetVar = RT.var("clojure.core","set");
		UpdateVar = RT.var("clojure.core","update");
		CardsTypeTreeVar = RT.var("nornerio.eqw.core","cards-type-tree");
		RemoveVar = RT.var("clojure.core","remove");
		AssocVar = RT.var("clojure.core","assoc");
		SeqVar = RT.var("clojure.core","seq");
		MapVar = RT.var("clojure.core","map");
		PlusVar = RT.var("clojure.core","+");
		SeqPredVar = RT.var("clojure.core","seq?");
		MultiplyVar = RT.var("clojure.core","*");
		EmptyPredVar = RT.var("clojure.core","empty?");
	}

	/// <summary>
	/// state is the game state, tree the node to extend (nil for none), c the card pool and e the
	/// tractor level.
	/// </summary>
	public override object invoke(Object state,Object tree,Object c,Object e){
		Object bry;
		// When tree is nil or false, a tractor subtree is built straight from the pool, with type
		// [:tractor e].
		if(!(tree is bool ? (bool)tree : tree != null)){
			bry = ((IFn)CardsTypeTreeVar.getRawRoot()).invoke(state,RT.vector(TractorKey,e),c);
		} else {
			// A seq-shaped node is turned into a map only for reading keys; the update and assoc
			// calls below operate on tree itself.
			object seqPred = ((IFn)SeqPredVar.getRawRoot()).invoke(tree);
			object node;
			if(seqPred is bool ? (bool)seqPred : seqPred != null)
			{
				node = clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(tree));
			} else {
				node = tree;
			}
			
			object cards = RT.get(node,(Object)(CardsKey));
			object children = RT.get(node,(Object)(ChildrenKey));
			object possible = RT.get(node,(Object)(PossibleKey));
			// The pool minus the cards this node already fixes. It stays a lazy seq, and children
			// narrow it further through CardsFilterFunction.
			object possibleCards = ((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(cards),c);
			object childrenEmpty = ((IFn)EmptyPredVar.getRawRoot()).invoke(children);
			// A node with children is not a leaf. The extension is pushed down to each child, with
			// this function as the transform, so every leaf of the tree is reached; a missing
			// :children counts as empty.
			if(!(childrenEmpty is bool ? (bool)childrenEmpty : childrenEmpty != null)){
				bry = ((IFn)UpdateVar.getRawRoot()).invoke(tree,ChildrenKey,((IObj)(object)new ChildrenFilterMapper(){
					Transform = this,
					state = state,
					Excluded = possibleCards,
					Context = e,
				}).withMeta(RT.mapUniqueKeys(LineKey,1459,ColumnKey,18,SourceSpanKey,RT.mapUniqueKeys(StartLineKey,1459,StartColumnKey,18,EndLineKey,1462,EndColumnKey,34))));
			} else {
				// A leaf without :possible has only fixed cards. A tractor subtree built from the
				// leftover pool becomes its only child, wrapped in a vector.
				if(!(possible is bool ? (bool)possible : possible != null)){
					bry = ((IFn)AssocVar.getRawRoot()).invoke(tree,ChildrenKey,RT.vector(((IFn)CardsTypeTreeVar.getRawRoot()).invoke(state,RT.vector(TractorKey,e),possibleCards)));
				} else {
					// A leaf that already picks from a pool just picks more: select-count rises by
					// 2 × e, so 2 becomes 6 for e = 2, and the pool itself is unchanged.
					bry = ((IFn)UpdateVar.getRawRoot()).invoke(tree,PossibleKey,((IObj)(object)new PairPossibleUpdater(){
						PairCount = ((Object)e),
					}).withMeta(RT.mapUniqueKeys(LineKey,1453,ColumnKey,20,SourceSpanKey,RT.mapUniqueKeys(StartLineKey,1453,StartColumnKey,20,EndLineKey,1454,EndColumnKey,75))));
				}
				
			}
			
		}
		
		return bry;
	}
	
			#region Metadata
						/// <summary>
						/// Only arity 4 is accepted, matching both the var's arglists and
						/// CardsFilterFunction's call.
						/// </summary>
						public override bool HasArity(int c){
		switch(c){
			case 4:
			return true;
		}
		return false;
	}
#endregion

}
namespace nornerio.eqw{
public static class core_expr_93{
	public static void eval(){
		// Binds the root first, then metadata with arglists [state tree cards-pool tractor-level]
		// and the doc string.
		Var appendTractor = RT.var("nornerio.eqw.core","append-tractor");
		appendTractor.bindRoot(new AppendTractorFunction());
		appendTractor.setMeta(((clojure.lang.IPersistentMap)RT.mapUniqueKeys(((Object)Keyword.intern(null, "arglists")), ((Object)RT.list(((Object)RT.vector(((Object)Symbol.intern(null, "state")), ((Object)Symbol.intern(null, "tree")), ((Object)Symbol.intern(null, "cards-pool")), ((Object)Symbol.intern(null, "tractor-level")))))), ((Object)Keyword.intern(null, "doc")), ((Object)"在传入的跟牌树的叶子节点上追加拖拉机跟牌情况"), ((Object)Keyword.intern(null, "source-span")), ((Object)((clojure.lang.IPersistentMap)RT.mapUniqueKeys(((Object)Keyword.intern(null, "start-line")), ((Object)1444), ((Object)Keyword.intern(null, "start-column")), ((Object)2), ((Object)Keyword.intern(null, "end-line")), ((Object)1463), ((Object)Keyword.intern(null, "end-column")), ((Object)66)))), ((Object)Keyword.intern(null, "column")), ((Object)2), ((Object)Keyword.intern(null, "line")), ((Object)1444), ((Object)Keyword.intern(null, "file")), ((Object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"))));
}
}
public static class core_expr_94{
	public static void eval(){}
}
}

/// <summary>
/// Same shape as PairPossibleUpdater: it is meant for update on a :possible map, with PairCount set
/// beforehand.
/// </summary>
public class PairPossibleRefresher : AFunction{
	internal static Keyword SelectCountKey;
	internal static Var UpdateVar;
	internal static Var PlusVar;
	internal static Var MultiplyVar;
	internal Object PairCount;
	static PairPossibleRefresher(){
		SelectCountKey = RT.keyword((String)null,"select-count");
		UpdateVar = RT.var("clojure.core","update");
		PlusVar = RT.var("clojure.core","+");
		MultiplyVar = RT.var("clojure.core","*");
	}

	/// <summary>
	/// :select-count grows by PairCount × 2, so 4 with PairCount 1 becomes 6.
	/// </summary>
	public override object invoke(Object possible){
		return ((IFn)UpdateVar.getRawRoot()).invoke(possible,SelectCountKey,PlusVar.getRawRoot(),((IFn)MultiplyVar.getRawRoot()).invoke(PairCount,2L));
	}
	
			#region Metadata
						public override bool HasArity(int c){
		switch(c){
			case 1:
			return true;
		}
		return false;
	}
#endregion

}

/// <summary>
/// Three-argument counterpart of CardsFilterFunction, with no state field.
/// </summary>
public class CardsRemovalFilter : AFunction{
	internal static Keyword CardsKey;
	internal static Var SetVar;
	internal static Var RemoveVar;
	internal static Var SeqVar;
	internal static Var SeqPredVar;
	internal Object Transform;
	internal Object Excluded;
	internal Object Context;
	static CardsRemovalFilter(){
		CardsKey = RT.keyword((String)null,"cards");
		SetVar = RT.var("clojure.core","set");
		RemoveVar = RT.var("clojure.core","remove");
		SeqVar = RT.var("clojure.core","seq");
		SeqPredVar = RT.var("clojure.core","seq?");
	}

	/// <summary>
	/// Uses the same normalization and pool reduction as CardsFilterFunction, but Transform
	/// receives only (node, remaining pool, context), so it must accept three arguments.
	/// </summary>
	public override object invoke(Object node){
		object seqPred = ((IFn)SeqPredVar.getRawRoot()).invoke(node);
		object nodeMap;
		if(seqPred is bool ? (bool)seqPred : seqPred != null)
		{
			nodeMap = clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(node));
		} else {
			nodeMap = node;
		}
		
		object cards = RT.get(nodeMap,(Object)(CardsKey));
		// For example, Excluded [x y z] with node cards [y] gives #{x z}.
		object remaining = ((IFn)SetVar.getRawRoot()).invoke(((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(cards),Excluded));
		return ((IFn)Transform).invoke(nodeMap,remaining,Context);
	}
	
			#region Metadata
						public override bool HasArity(int c){
		switch(c){
			case 1:
			return true;
		}
		return false;
	}
#endregion

}

/// <summary>
/// Counterpart of ChildrenFilterMapper that creates CardsRemovalFilter instead and carries no
/// state.
/// </summary>
public class ChildrenRemovalMapper : AFunction{
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword CardsKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Var SetVar;
	internal static Var RemoveVar;
	internal static Var SeqVar;
	internal static Var MapVar;
	internal static Var SeqPredVar;
	internal Object Transform;
	internal Object Excluded;
	internal Object Context;
	static ChildrenRemovalMapper(){
		StartLineKey = RT.keyword((String)null,"start-line");
		SourceSpanKey = RT.keyword((String)null,"source-span");
		EndColumnKey = RT.keyword((String)null,"end-column");
		ColumnKey = RT.keyword((String)null,"column");
		LineKey = RT.keyword((String)null,"line");
		CardsKey = RT.keyword((String)null,"cards");
		EndLineKey = RT.keyword((String)null,"end-line");
		StartColumnKey = RT.keyword((String)null,"start-column");
		SetVar = RT.var("clojure.core","set");
		RemoveVar = RT.var("clojure.core","remove");
		SeqVar = RT.var("clojure.core","seq");
		MapVar = RT.var("clojure.core","map");
		SeqPredVar = RT.var("clojure.core","seq?");
	}

	/// <summary>
	/// Maps one CardsRemovalFilter, carrying this mapper's Transform, Excluded and Context, lazily
	/// over the children; these fields must be set before the mapper is called.
	/// </summary>
	public override object invoke(Object children){
		return ((IFn)MapVar.getRawRoot()).invoke(((Object)((IObj)(object)new CardsRemovalFilter(){
			Transform = ((Object)Transform),
			Excluded = ((Object)Excluded),
			Context = ((Object)Context),
		}).withMeta(RT.mapUniqueKeys(LineKey,1514,ColumnKey,25,SourceSpanKey,RT.mapUniqueKeys(StartLineKey,1514,StartColumnKey,25,EndLineKey,1515,EndColumnKey,94)))),children);
	}
	
			#region Metadata
						/// <summary>
						/// Only arity 1 is accepted.
						/// </summary>
						public override bool HasArity(int c){
		switch(c){
			case 1:
			return true;
		}
		return false;
	}
#endregion

}
