/*
 * Lays out the cards of a card area group by group, then writes the placed cards back into the
 * area. AreaWithGroupLayoutFn reads sizing rules from a config map and turns each card group into
 * a column record with CardColumnGrouper. It chains the groups' start positions along x and shifts
 * them toward the center. For each group, GroupLayoutFn splits the position into x, y and z and
 * maps a LinearCardLayoutFn over the group's columns; that function looks each card up in
 * card-in-groups, sorts the cards and passes them to cards-with-linear-layout. SuitOffsetFn then
 * folds the laid-out cards back into card-in-groups by entity id, and the layout_expr classes bind
 * the layout function and two hand configs to their vars.
 */
using System.Collections;
using clojure.lang;

/// <summary>
/// Lays out a single column of a group. GroupLayoutFn creates one per group and sets every instance
/// field before map-indexed calls it once per column.
/// </summary>
public class LinearCardLayoutFn : clojure.lang.AFunction
{
	/// <summary>
	/// Interned once in the static constructor. StartLineKey, SourceSpanKey, EndColumnKey, LineKey,
	/// ColumnKey, EndLineKey and StartColumnKey only build the metadata map attached to the sort
	/// key function.
	/// </summary>
	internal static clojure.lang.Keyword StartLineKey;
	internal static clojure.lang.Keyword SourceSpanKey;
	internal static clojure.lang.Keyword EndColumnKey;
	internal static clojure.lang.Keyword EntityIdKey;
	internal static clojure.lang.Keyword ColumnKey;
	internal static clojure.lang.Keyword LineKey;
	internal static clojure.lang.Keyword PossibleStraightFlushRankKey;
	internal static clojure.lang.Keyword EndLineKey;
	internal static clojure.lang.Keyword StartColumnKey;
	internal static clojure.lang.Keyword CardRankKey;
	/// <summary>
	/// Resolved once, but each call reads the Var's current root through getRawRoot. A redefinition
	/// is therefore seen on the next call, while thread-local bindings are not.
	/// </summary>
	internal static clojure.lang.Var SortByVar;
	internal static clojure.lang.Var Vec3ScaleVar;
	internal static clojure.lang.Var Vec3Var;
	internal static clojure.lang.Var SubtractVar;
	internal static clojure.lang.Var CardsWithLinearLayoutVar;
	internal static clojure.lang.Var ComposeVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var MapVar;
	internal static clojure.lang.Var AddVar;
	internal static clojure.lang.Var IsSeqVar;
	/// <summary>
	/// Set by GroupLayoutFn, whose field names differ from these. CardArea receives the scaled card
	/// margin, ScaleVector the col-margin, GroupOffset the card scale vector, Step the centering x
	/// offset and OwnerSelector the card-in-groups map.
	/// </summary>
	internal object CardArea;
	internal object ScaleVector;
	internal object GroupOffset;
	internal object BaseX;
	internal object Step;
	internal object BaseY;
	internal object BaseZ;
	internal object OwnerSelector;

	/// <summary>
	/// RT.var interns a Var that does not exist yet, so this constructor succeeds even before the
	/// layout or vec-utils namespaces define their functions. Invoking such a Var fails only at
	/// call time.
	/// </summary>
	static LinearCardLayoutFn()
	{
		StartLineKey=clojure.lang.Keyword.intern((string)null, "start-line");
		SourceSpanKey=clojure.lang.Keyword.intern((string)null, "source-span");
		EndColumnKey=clojure.lang.Keyword.intern((string)null, "end-column");
		EntityIdKey=clojure.lang.Keyword.intern((string)null, "entity-id");
		ColumnKey=clojure.lang.Keyword.intern((string)null, "column");
		LineKey=clojure.lang.Keyword.intern((string)null, "line");
		PossibleStraightFlushRankKey=clojure.lang.Keyword.intern((string)null, "possible-straight-flush-rank");
		EndLineKey=clojure.lang.Keyword.intern((string)null, "end-line");
		StartColumnKey=clojure.lang.Keyword.intern((string)null, "start-column");
		CardRankKey=clojure.lang.Keyword.intern((string)null, "card-rank");
		SortByVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "sort-by")));
		Vec3ScaleVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3-scale!")));
		Vec3Var=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3")));
		SubtractVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "-")));
		CardsWithLinearLayoutVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout")));
		ComposeVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "comp")));
		SeqVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
		MapVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "map")));
		AddVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "+")));
		IsSeqVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
	}

	public LinearCardLayoutFn()
	{
	}

	/// <summary>
	/// Passes five arguments to cards-with-linear-layout: the scaled card margin; col-margin scaled
	/// by this column's index, so each column shifts one more col-margin step; the card scale
	/// vector; the group origin with x shifted by Step; and the column's cards, sorted with a
	/// CardRankDelta instance as the sort-by key.
	/// </summary>
	public override object invoke(object index, object column)
	{
		// comp applies :entity-id first and then OwnerSelector, so each column entry becomes the
		// card stored under its id in card-in-groups. An id missing from that map yields nil, and
		// that nil still reaches sort-by. Step must be a number here, because + does not accept
		// nil.
		return ((clojure.lang.IFn)(CardsWithLinearLayoutVar.getRawRoot())).invoke(CardArea, ((clojure.lang.IFn)(Vec3ScaleVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3Var.getRawRoot())).invoke(ScaleVector), index), GroupOffset, ((clojure.lang.IFn)(Vec3Var.getRawRoot())).invoke(((clojure.lang.IFn)(AddVar.getRawRoot())).invoke(BaseX, Step), BaseY, BaseZ), ((clojure.lang.IFn)(SortByVar.getRawRoot())).invoke(((clojure.lang.IFn)(new CardRankDelta().withMeta((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey,137,ColumnKey, 60, SourceSpanKey,clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 137, StartColumnKey, 60, EndLineKey, 138, EndColumnKey, 113})}))))), ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(((clojure.lang.IFn)(ComposeVar.getRawRoot())).invoke(OwnerSelector, EntityIdKey), column)));
	}

	/// <summary>
	/// Only the two-argument invoke is overridden. The map-indexed call in GroupLayoutFn always
	/// supplies exactly an index and a column.
	/// </summary>
	public override bool HasArity(int n)
	{
		if (n == 2)
			return true;
		return false;
	}
}
/// <summary>
/// Lays out every column of one group at a given start position. AreaWithGroupLayoutFn creates one
/// instance per call and uses it with mapcat.
/// </summary>
public class GroupLayoutFn : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword StartLineKey;
	internal static clojure.lang.Keyword SourceSpanKey;
	internal static clojure.lang.Keyword EndColumnKey;
	internal static clojure.lang.Keyword EntityIdKey;
	internal static clojure.lang.Keyword ColumnKey;
	internal static clojure.lang.Keyword ColsKey;
	internal static clojure.lang.Keyword LineKey;
	internal static clojure.lang.Keyword PossibleStraightFlushRankKey;
	internal static clojure.lang.Keyword EndLineKey;
	internal static clojure.lang.Keyword StartColumnKey;
	internal static clojure.lang.Keyword CardRankKey;
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var SortByVar;
	internal static clojure.lang.Var Vec3ScaleVar;
	internal static clojure.lang.Var Vec3Var;
	internal static clojure.lang.Var SubtractVar;
	internal static clojure.lang.Var ApplyVar;
	internal static clojure.lang.Var ConcatVar;
	internal static clojure.lang.Var CardsWithLinearLayoutVar;
	internal static clojure.lang.Var ComposeVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var MapVar;
	internal static clojure.lang.Var AddVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var MapIndexedVar;
	/// <summary>
	/// Filled in by AreaWithGroupLayoutFn before mapcat runs, and copied unchanged into each
	/// LinearCardLayoutFn. GroupStep holds the scaled card margin, GroupScale the col-margin,
	/// ScaledVector the card scale vector, ColumnOffset the centering x offset and GroupCards
	/// card-in-groups.
	/// </summary>
	internal object GroupStep;
	internal object GroupScale;
	internal object ScaledVector;
	internal object ColumnOffset;
	internal object GroupCards;

	static GroupLayoutFn()
	{
		StartLineKey=clojure.lang.Keyword.intern((string)null, "start-line");
		SourceSpanKey=clojure.lang.Keyword.intern((string)null, "source-span");
		EndColumnKey=clojure.lang.Keyword.intern((string)null, "end-column");
		EntityIdKey=clojure.lang.Keyword.intern((string)null, "entity-id");
		ColumnKey=clojure.lang.Keyword.intern((string)null, "column");
		ColsKey=clojure.lang.Keyword.intern((string)null, "cols");
		LineKey=clojure.lang.Keyword.intern((string)null, "line");
		PossibleStraightFlushRankKey=clojure.lang.Keyword.intern((string)null, "possible-straight-flush-rank");
		EndLineKey=clojure.lang.Keyword.intern((string)null, "end-line");
		StartColumnKey=clojure.lang.Keyword.intern((string)null, "start-column");
		CardRankKey=clojure.lang.Keyword.intern((string)null, "card-rank");
		NthVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth")));
		SortByVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "sort-by")));
		Vec3ScaleVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3-scale!")));
		Vec3Var=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3")));
		SubtractVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "-")));
		ApplyVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "apply")));
		ConcatVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "concat")));
		CardsWithLinearLayoutVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout")));
		ComposeVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "comp")));
		SeqVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
		MapVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "map")));
		AddVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "+")));
		IsSeqVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
		MapIndexedVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "map-indexed")));
	}

	public GroupLayoutFn()
	{
	}

	/// <summary>
	/// Called once per group with that group's start position and its column record from
	/// CardColumnGrouper. Returns one flat lazy sequence of every column's layout output for the
	/// group.
	/// </summary>
	public override object invoke(object position, object group)
	{
		// nth is given a nil default, so a position shorter than three elements yields nil
		// components instead of throwing.
		object baseX = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(position, 0L, (object)null);
		object baseY = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(position, 1L, (object)null);
		object baseZ = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(position, 2L, (object)null);
		object groupMap;
		{
			// Follows Clojure's map destructuring rule: a seq argument is read as alternating keys
			// and values, while maps and vectors are used as they are.
			object isSeq = ((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(group);
			if (!(isSeq is bool ? (bool)isSeq : isSeq != null))
			{
				groupMap = group;
			}
			else
			{
				// PersistentHashMap.create needs an even number of items in the seq; an odd count
				// throws.
				groupMap = clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(group));
			}
		}

		// A nil or empty :cols makes map-indexed produce nothing, so the group contributes an
		// empty sequence.
		object cols = clojure.lang.RT.get(groupMap, ColsKey);
		// A fresh closure per group is needed because baseX, baseY and baseZ differ for each
		// group.
		LinearCardLayoutFn columnLayout = new LinearCardLayoutFn();
		columnLayout.CardArea = GroupStep;
		columnLayout.ScaleVector = GroupScale;
		columnLayout.GroupOffset = ScaledVector;
		columnLayout.BaseX = baseX;
		columnLayout.Step = ColumnOffset;
		columnLayout.BaseY = baseY;
		columnLayout.BaseZ = baseZ;
		columnLayout.OwnerSelector = GroupCards;
		// map-indexed calls columnLayout with (0, first column), (1, second column) and so on, and
		// apply concat joins the per-column results. Both steps are lazy, so no layout runs until
		// the result is consumed, here by the reduce in AreaWithGroupLayoutFn.
		return ((clojure.lang.IFn)(ApplyVar.getRawRoot())).invoke(ConcatVar.getRawRoot(), ((clojure.lang.IFn)(MapIndexedVar.getRawRoot())).invoke(((clojure.lang.IFn)(columnLayout.withMeta((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey,134,ColumnKey, 44, SourceSpanKey,clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 134, StartColumnKey, 44, EndLineKey, 141, EndColumnKey, 92})}))))), cols));
	}

	public override bool HasArity(int n)
	{
		if (n == 2)
			return true;
		return false;
	}
}
/// <summary>
/// Reducing function that writes one laid-out card into the entity-id-keyed card map and attaches
/// the configured suit offset.
/// </summary>
public class SuitOffsetFn : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword EntityIdKey;
	internal static clojure.lang.Keyword SuitOffsetKey;
	internal static clojure.lang.Var AssocVar;
	internal object SuitOffsetValue;

	static SuitOffsetFn()
	{
		EntityIdKey=clojure.lang.Keyword.intern((string)null, "entity-id");
		SuitOffsetKey=clojure.lang.Keyword.intern((string)null, "suit-offset");
		AssocVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc")));
	}

	public SuitOffsetFn()
	{
	}

	/// <summary>
	/// The accumulator is the card map, starting from card-in-groups, and each step receives one
	/// card from the laid-out sequence.
	/// </summary>
	public override object invoke(object cards, object card)
	{
		// For a card {:entity-id 7 ...} and SuitOffsetValue v, the result is cards with key 7
		// replaced by the card plus :suit-offset v. If two laid-out cards share an entity id, the
		// later one wins.
		return ((clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(cards, ((clojure.lang.IFn)(EntityIdKey)).invoke(card), ((clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(card, SuitOffsetKey, SuitOffsetValue));
	}

	public override bool HasArity(int n)
	{
		if (n == 2)
			return true;
		return false;
	}
}
/// <summary>
/// Public layout entry point, bound to area-with-group-layout by layout_expr_12. It takes a config,
/// two ignored arguments and the card area, and returns the area with card-in-groups replaced.
/// </summary>
public class AreaWithGroupLayoutFn : clojure.lang.AFunction
{
	/// <summary>
	/// Keywords for config destructuring, column-record fields and the metadata maps attached to
	/// the helper functions.
	/// </summary>
	internal static clojure.lang.Keyword RegroupKey;
	internal static clojure.lang.Keyword StartLineKey;
	internal static clojure.lang.Keyword SourceSpanKey;
	internal static clojure.lang.Keyword EndColumnKey;
	internal static clojure.lang.Keyword WidthToGroupMarginKey;
	internal static clojure.lang.Keyword CardInGroupsKey;
	internal static clojure.lang.Keyword CardGroupsKey;
	internal static clojure.lang.Keyword HeightToCardScaleKey;
	internal static clojure.lang.Keyword EntityIdKey;
	internal static clojure.lang.Keyword HeightToCardMarginZScaleKey;
	internal static clojure.lang.Keyword SuitOffsetKey;
	internal static clojure.lang.Keyword ColumnKey;
	internal static clojure.lang.Keyword ColsKey;
	internal static clojure.lang.Keyword CardMarginKey;
	internal static clojure.lang.Keyword LineKey;
	internal static clojure.lang.Keyword ColMaxHeightKey;
	internal static clojure.lang.Keyword PossibleStraightFlushRankKey;
	internal static clojure.lang.Keyword ColCountKey;
	internal static clojure.lang.Keyword CardsKey;
	internal static clojure.lang.Keyword EndLineKey;
	internal static clojure.lang.Keyword StartColumnKey;
	internal static clojure.lang.Keyword HeightToAllOffsetScaleKey;
	internal static clojure.lang.Keyword AllOffsetKey;
	internal static clojure.lang.Keyword ColMarginKey;
	internal static clojure.lang.Keyword CardRankKey;
	/// <summary>
	/// Each Var's root is read at call time via getRawRoot, so rebinding card-size or a vec-utils
	/// function affects later layouts. Thread-local bindings are not seen.
	/// </summary>
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var SortByVar;
	internal static clojure.lang.Var Vec3ScaleVar;
	internal static clojure.lang.Var FirstVar;
	internal static clojure.lang.Var DropLastVar;
	internal static clojure.lang.Var ConjVar;
	internal static clojure.lang.Var MaxVar;
	internal static clojure.lang.Var Vec3Var;
	internal static clojure.lang.Var CardSizeVar;
	internal static clojure.lang.Var SubtractVar;
	internal static clojure.lang.Var ApplyVar;
	internal static clojure.lang.Var NextVar;
	internal static clojure.lang.Var ReduceVar;
	internal static clojure.lang.Var DivideVar;
	internal static clojure.lang.Var LastVar;
	internal static clojure.lang.Var Vec3MulVar;
	internal static clojure.lang.Var ConcatVar;
	internal static clojure.lang.Var CardsWithLinearLayoutVar;
	internal static clojure.lang.Var PersistentVar;
	internal static clojure.lang.Var AssocVar;
	internal static clojure.lang.Var ComposeVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var MapVar;
	internal static clojure.lang.Var CountVar;
	internal static clojure.lang.Var AddVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var DecVar;
	internal static clojure.lang.Var Vec3AddVar;
	internal static clojure.lang.Var MapcatVar;
	internal static clojure.lang.Var MapIndexedVar;
	internal static clojure.lang.Var TransientVar;

	static AreaWithGroupLayoutFn()
	{
		RegroupKey=clojure.lang.Keyword.intern((string)null, "regroup");
		StartLineKey=clojure.lang.Keyword.intern((string)null, "start-line");
		SourceSpanKey=clojure.lang.Keyword.intern((string)null, "source-span");
		EndColumnKey=clojure.lang.Keyword.intern((string)null, "end-column");
		WidthToGroupMarginKey=clojure.lang.Keyword.intern((string)null, "width->group-margin");
		CardInGroupsKey=clojure.lang.Keyword.intern((string)null, "card-in-groups");
		CardGroupsKey=clojure.lang.Keyword.intern((string)null, "card-groups");
		HeightToCardScaleKey=clojure.lang.Keyword.intern((string)null, "height->card-scale");
		EntityIdKey=clojure.lang.Keyword.intern((string)null, "entity-id");
		HeightToCardMarginZScaleKey=clojure.lang.Keyword.intern((string)null, "height->card-margin-z-scale");
		SuitOffsetKey=clojure.lang.Keyword.intern((string)null, "suit-offset");
		ColumnKey=clojure.lang.Keyword.intern((string)null, "column");
		ColsKey=clojure.lang.Keyword.intern((string)null, "cols");
		CardMarginKey=clojure.lang.Keyword.intern((string)null, "card-margin");
		LineKey=clojure.lang.Keyword.intern((string)null, "line");
		ColMaxHeightKey=clojure.lang.Keyword.intern((string)null, "col-max-height");
		PossibleStraightFlushRankKey=clojure.lang.Keyword.intern((string)null, "possible-straight-flush-rank");
		ColCountKey=clojure.lang.Keyword.intern((string)null, "col-count");
		CardsKey=clojure.lang.Keyword.intern((string)null, "cards");
		EndLineKey=clojure.lang.Keyword.intern((string)null, "end-line");
		StartColumnKey=clojure.lang.Keyword.intern((string)null, "start-column");
		HeightToAllOffsetScaleKey=clojure.lang.Keyword.intern((string)null, "height->all-offset-scale");
		AllOffsetKey=clojure.lang.Keyword.intern((string)null, "all-offset");
		ColMarginKey=clojure.lang.Keyword.intern((string)null, "col-margin");
		CardRankKey=clojure.lang.Keyword.intern((string)null, "card-rank");
		NthVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth")));
		SortByVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "sort-by")));
		Vec3ScaleVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3-scale!")));
		FirstVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "first")));
		DropLastVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "drop-last")));
		ConjVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "conj!")));
		MaxVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "max")));
		Vec3Var=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3")));
		CardSizeVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size")));
		SubtractVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "-")));
		ApplyVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "apply")));
		NextVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "next")));
		ReduceVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "reduce")));
		DivideVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "/")));
		LastVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "last")));
		Vec3MulVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!")));
		ConcatVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "concat")));
		CardsWithLinearLayoutVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout")));
		PersistentVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "persistent!")));
		AssocVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc")));
		ComposeVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "comp")));
		SeqVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
		MapVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "map")));
		CountVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "count")));
		AddVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "+")));
		IsSeqVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
		DecVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "dec")));
		Vec3AddVar=((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.vec-utils", "vec3-add!")));
		MapcatVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "mapcat")));
		MapIndexedVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "map-indexed")));
		TransientVar=((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "transient")));
	}

	public AreaWithGroupLayoutFn()
	{
	}

	/// <summary>
	/// The second and third arguments are never read. Config keys that are absent come back as nil,
	/// and every lookup table below then falls back to its default.
	/// </summary>
	public override object invoke(object config, object unusedFirst, object unusedSecond, object cardArea)
	{
		object configMap;
		{
			// Same seq-to-map destructuring as in GroupLayoutFn. A seq config must hold an even
			// number of items.
			object isSeq = ((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(config);
			if (!(isSeq is bool ? (bool)isSeq : isSeq != null))
			{
				configMap = config;
			}
			else
			{
				configMap = clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(config));
			}
		}

		object suitOffset = clojure.lang.RT.get(configMap, SuitOffsetKey);
		object cardMargin = clojure.lang.RT.get(configMap, CardMarginKey);
		object colMargin = clojure.lang.RT.get(configMap, ColMarginKey);
		object allOffset = clojure.lang.RT.get(configMap, AllOffsetKey);
		object heightToCardMarginZScale = clojure.lang.RT.get(configMap, HeightToCardMarginZScaleKey);
		object heightToCardScale = clojure.lang.RT.get(configMap, HeightToCardScaleKey);
		object widthToGroupMargin = clojure.lang.RT.get(configMap, WidthToGroupMarginKey);
		object heightToAllOffsetScale = clojure.lang.RT.get(configMap, HeightToAllOffsetScaleKey);
		object areaMap;
		{
			// When cardArea is a seq, the map built here is also what gets returned, with
			// card-in-groups replaced.
			object isSeq = ((clojure.lang.IFn)(IsSeqVar.getRawRoot())).invoke(cardArea);
			if (!(isSeq is bool ? (bool)isSeq : isSeq != null))
			{
				areaMap = cardArea;
			}
			else
			{
				areaMap = clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(cardArea));
			}
		}

		object cardGroups = clojure.lang.RT.get(areaMap, CardGroupsKey);
		object cardInGroups = clojure.lang.RT.get(areaMap, CardInGroupsKey);
		// Each card group becomes a column record. Its :col-max-height and :col-count are read
		// below, and its :cols is read in GroupLayoutFn.
		object columns = ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(((clojure.lang.IFn)(new CardColumnGrouper().withMeta((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey,97,ColumnKey, 26, SourceSpanKey,clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 97, StartColumnKey, 26, EndLineKey, 103, EndColumnKey, 53})}))))), cardGroups);
		// apply max with no arguments throws, so an empty group list gives nil. A nil height then
		// matches no table key, and the 1 defaults below apply.
		object colMaxHeight = ((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(columns) != null ? ((clojure.lang.IFn)(ApplyVar.getRawRoot())).invoke(MaxVar.getRawRoot(), ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(ColMaxHeightKey, columns)) : null;
		// (+) with no arguments is 0, so no groups gives colCount 0. Col-counts 3 and 2 give 5.
		object colCount = ((clojure.lang.IFn)(ApplyVar.getRawRoot())).invoke(AddVar.getRawRoot(), ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(ColCountKey, columns));
		// Only the z component of the card margin is scaled by the height table, since x and y are
		// multiplied by 1.
		object scaledCardMargin = ((clojure.lang.IFn)(Vec3MulVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3Var.getRawRoot())).invoke(1L, 1L, clojure.lang.RT.get(heightToCardMarginZScale, colMaxHeight, 1L)), cardMargin);
		// Uniform card scale chosen by the tallest column; a missing table or key gives 1.
		object cardScale = clojure.lang.RT.get(heightToCardScale, colMaxHeight, 1L);
		object cardScaleVector = ((clojure.lang.IFn)(Vec3Var.getRawRoot())).invoke(cardScale, cardScale, cardScale);
		// The group margin is chosen by the total column count. Without a matching entry, [0.7 4
		// 0] is used.
		object groupMargin = clojure.lang.RT.get(widthToGroupMargin, colCount, ((clojure.lang.APersistentVector)clojure.lang.RT.vector(0.7, 4L, 0L)));
		// The first group starts at all-offset scaled by the height table, with a default scale of
		// 1.
		object startOffset = ((clojure.lang.IFn)(Vec3ScaleVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3Var.getRawRoot())).invoke(allOffset), clojure.lang.RT.get(heightToAllOffsetScale, colMaxHeight, 1L));
		// Transient vector for cheap appends in the loop; persistent! turns it back into a vector
		// when the loop ends.
		object positions = ((clojure.lang.IFn)(TransientVar.getRawRoot())).invoke(((clojure.lang.APersistentVector)clojure.lang.RT.vector(startOffset)));
		// n groups need n-1 steps, because each step adds the width of the group just placed. For
		// col-counts [3 2 4] only 3 and 2 are walked, giving three positions.
		object remainingCounts = ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(ColCountKey, ((clojure.lang.IFn)(DropLastVar.getRawRoot())).invoke(columns));
		object previous = startOffset;
		object groupPositions;
		while (true)
		{
			// The loop stops at the end of the list, but also at a nil or false :col-count. A
			// column missing its count therefore ends the chain early, and mapcat later lays out
			// only the groups that received positions.
			object count = ((clojure.lang.IFn)(FirstVar.getRawRoot())).invoke(remainingCounts);
			if (!(count is bool ? (bool)count : count != null))
			{
				groupPositions = ((clojure.lang.IFn)(PersistentVar.getRawRoot())).invoke(positions);
				break;
			}

			// A group of 3 columns has 2 gaps between them. A count of 0 is truthy in Clojure, so
			// it still steps, with gaps -1.
			object gaps = ((clojure.lang.IFn)(DecVar.getRawRoot())).invoke(count);
			// The step width is (col-margin scaled by gaps, plus the group margin), scaled by the
			// card scale, multiplied by card-size, then added to the previous position. The
			// card-size Var's root is used as a value here, not called.
			object nextPosition = ((clojure.lang.IFn)(Vec3AddVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3MulVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3ScaleVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3AddVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3ScaleVar.getRawRoot())).invoke(((clojure.lang.IFn)(Vec3Var.getRawRoot())).invoke(colMargin), gaps), groupMargin), cardScale), CardSizeVar.getRawRoot()), previous);
			// conj! on a transient must have its return value kept, which is why positions is
			// reassigned from updatedPositions.
			object updatedPositions = ((clojure.lang.IFn)(ConjVar.getRawRoot())).invoke(positions, nextPosition);
			remainingCounts = ((clojure.lang.IFn)(NextVar.getRawRoot())).invoke(remainingCounts);
			previous = nextPosition;
			positions = updatedPositions;
		}

		// Takes the x of the last group's start position. groupPositions always holds startOffset,
		// so it is nil only when that x itself is nil.
		object lastX = ((clojure.lang.IFn)(FirstVar.getRawRoot())).invoke(((clojure.lang.IFn)(LastVar.getRawRoot())).invoke(groupPositions));
		object centerOffset;
		{
			if (!(lastX is bool ? (bool)lastX : lastX != null))
			{
				centerOffset = null;
			}
			else
			{
				// Negates half of the last start x. For lastX 6 this gives -3, so with a first x
				// of 0 the first and last group origins land at -3 and 3. An integer lastX such as
				// 5 gives the Clojure ratio -5/2.
				centerOffset = ((clojure.lang.IFn)(SubtractVar.getRawRoot())).invoke(((clojure.lang.IFn)(DivideVar.getRawRoot())).invoke(lastX, 2L));
			}
		}

		// These five fields must be set before mapcat invokes the closure. Each GroupLayoutFn call
		// copies them into a new LinearCardLayoutFn.
		GroupLayoutFn groupLayout = new GroupLayoutFn();
		groupLayout.GroupStep = scaledCardMargin;
		groupLayout.GroupScale = colMargin;
		groupLayout.ScaledVector = cardScaleVector;
		groupLayout.ColumnOffset = centerOffset;
		groupLayout.GroupCards = cardInGroups;
		// mapcat calls groupLayout with one position and one column record at a time and stops at
		// the shorter of the two sequences. It then concatenates each group's cards.
		object laidOutCards = ((clojure.lang.IFn)(MapcatVar.getRawRoot())).invoke(((clojure.lang.IFn)(groupLayout.withMeta((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey,132,ColumnKey, 24, SourceSpanKey,clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 132, StartColumnKey, 24, EndLineKey, 142, EndColumnKey, 46})}))))), groupPositions, columns);
		SuitOffsetFn suitOffsetFn = new SuitOffsetFn();
		suitOffsetFn.SuitOffsetValue = suitOffset;
		// Starts from the existing card-in-groups map and overwrites each laid-out card by entity
		// id. Cards that appear in no column stay unchanged and get no :suit-offset.
		object updatedCards = ((clojure.lang.IFn)(ReduceVar.getRawRoot())).invoke(((clojure.lang.IFn)(suitOffsetFn.withMeta((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey,144,ColumnKey, 28, SourceSpanKey,clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 144, StartColumnKey, 28, EndLineKey, 146, EndColumnKey, 61})}))))), cardInGroups, laidOutCards);
		// Only card-in-groups is replaced; every other key of the area map is kept.
		return ((clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(areaMap, CardInGroupsKey, updatedCards);
	}

	/// <summary>
	/// Reports only four-argument calls, matching the single invoke override above.
	/// </summary>
	public override bool HasArity(int n)
	{
		if (n == 4)
			return true;
		return false;
	}
}
namespace nornerio.integrated_client.design.game.card.card_area
{
	public static class layout_expr_12
	{
		/// <summary>
		/// Creates the area-with-group-layout Var if needed and binds its root to a fresh
		/// AreaWithGroupLayoutFn. Callers then reach this layout through that Var.
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var layoutVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "area-with-group-layout")));
			layoutVar.bindRoot(((clojure.lang.IFn)(new AreaWithGroupLayoutFn())));
			// The metadata arglists mirror the destructuring in invoke: a config map with eight
			// keys, two ignored arguments, and a card-area map with card-groups and
			// card-in-groups. A doc string and location entries are also attached.
			layoutVar.setMeta(((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(((IList)((object)(new object[]{clojure.lang.RT.vector(new object[]{clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "suit-offset"), clojure.lang.Symbol.intern((string)null, "card-margin"), clojure.lang.Symbol.intern((string)null, "col-margin"), clojure.lang.Symbol.intern((string)null, "all-offset"), clojure.lang.Symbol.intern((string)null, "height->card-margin-z-scale"), clojure.lang.Symbol.intern((string)null, "height->card-scale"), clojure.lang.Symbol.intern((string)null, "width->group-margin"), clojure.lang.Symbol.intern((string)null, "height->all-offset-scale")})}), clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "card-groups"), clojure.lang.Symbol.intern((string)null, "card-in-groups")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "card-area")})})})))), clojure.lang.Keyword.intern((string)null, "doc"), "按牌组分组布局。若牌组内部有重组信息，内部进一步分组展示。\n  由于各组的布局可能不同，只能以堆叠的方式累进布局。", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 90, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 148, clojure.lang.Keyword.intern((string)null, "end-column"), 50}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 90, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"}))));
		}
	}

	public static class layout_expr_13
	{
		public static void eval()
		{
			// Of this config's keys, :card-margin and :all-offset are names that
			// AreaWithGroupLayoutFn destructures. :max-num-in-row is the only non-vector value.
			clojure.lang.Var configVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "eqw-hand-cfg")));
			configVar.bindRoot((object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "card-margin"), clojure.lang.RT.vector(new object[]{0.4, 1L, 0L}), clojure.lang.Keyword.intern((string)null, "group-margin"), clojure.lang.RT.vector(new object[]{0.15, 0L, 0L}), clojure.lang.Keyword.intern((string)null, "row-margin"), clojure.lang.RT.vector(new object[]{0L, -10L, 0.5}), clojure.lang.Keyword.intern((string)null, "all-offset"), clojure.lang.RT.vector(new object[]{0L, 0L, -0.1}), clojure.lang.Keyword.intern((string)null, "multi-row-offset"), clojure.lang.RT.vector(new object[]{0L, 0L, -0.2}), clojure.lang.Keyword.intern((string)null, "max-num-in-row"), 21L}));
			configVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 154, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 160, clojure.lang.Keyword.intern((string)null, "end-column"), 26}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 154, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"})));
		}
	}

	public static class layout_expr_14
	{
		public static void eval()
		{
			// Reads eqw-hand-cfg's root once, so layout_expr_13.eval must run first, and rebinding
			// eqw-hand-cfg later does not change this value. merge keeps every key of that config
			// and adds :compact? true.
			clojure.lang.Var configVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "prisavio-hand-cfg")));
			configVar.bindRoot(((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "merge").getRawRoot())).invoke(clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "eqw-hand-cfg").getRawRoot(), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "compact?"), true})));
			configVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "三人二七王：牌更多，需要紧凑排布。", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 162, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 164, clojure.lang.Keyword.intern((string)null, "end-column"), 41}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 162, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"})));
		}
	}
}
