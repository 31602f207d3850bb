/*
 * Binds cards-with-linear-layout to a five-argument function that places each card by its index in
 * the collection. LinearLayoutFunction copies its first four arguments into a new
 * CardPlacementFunction and hands it to map-indexed with the cards. Each placement call then sets
 * :position and :scale on one card with assoc. The vector helpers are found as vars in static
 * constructors and read through getRawRoot on every call, so each call uses their current roots.
 * The center-horizon layout calls this var, so layout_expr_3.eval must run first.
 */
using System.Dynamic;
using clojure.lang;
using Magic;

/// <summary>
/// Places one card at its index: position = ((base * index + offset) * scale * card-size) + anchor,
/// and scale is set to ScaleVector.
/// </summary>
public class CardPlacementFunction : AFunction
{
	/// <summary>
	/// The static keywords and vars are shared by every instance; only the four vector fields
	/// differ between instances.
	/// </summary>
	internal static Keyword ScaleKeyword;
	
	internal static Keyword PositionKeyword;
	
	internal static Var Vec3ScaleVar;
	
	internal static Var Vec3Var;
	
	internal static Var CardSizeVar;
	
	internal static Var Vec3MulVar;
	
	internal static Var AssocVar;
	
	internal static Var Vec3AddVar;
	
	/// <summary>
	/// The four vector fields are assigned by LinearLayoutFunction right after construction and
	/// before map-indexed calls invoke.
	/// </summary>
	internal object BaseVector;
	
	internal object OffsetVector;
	
	internal object ScaleVector;
	
	/// <summary>
	/// The anchor is added after the card-size multiplication, so it is in final units and is not
	/// scaled.
	/// </summary>
	internal object AnchorVector;
	
	static CardPlacementFunction()
	{
		ScaleKeyword = Keyword.intern(null, "scale");
		PositionKeyword = Keyword.intern(null, "position");
		Vec3ScaleVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-scale!");
		Vec3Var = RT.var("nornerio.integrated-client.vec-utils", "vec3");
		CardSizeVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
		Vec3MulVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!");
		AssocVar = RT.var("clojure.core", "assoc");
		Vec3AddVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-add!");
	}
	
	public CardPlacementFunction()
	{
	}

	/// <summary>
	/// Example: base [1 0 0], index 2, offset [-1 0 0], scale [1 1 1], card-size [2 3 1], anchor [0
	/// 0 0] gives position [2 0 0].
	/// </summary>
	public override object invoke(object index, object card)
	{
		// vec3 wraps BaseVector first so the mutating vec3-scale! and vec3-mul! work on a fresh
		// vector rather than the caller's.
		return ((IFn)AssocVar.getRawRoot()).invoke(card, PositionKeyword, ((IFn)Vec3AddVar.getRawRoot()).invoke(((IFn)Vec3MulVar.getRawRoot()).invoke(((IFn)Vec3MulVar.getRawRoot()).invoke(((IFn)Vec3AddVar.getRawRoot()).invoke(((IFn)Vec3ScaleVar.getRawRoot()).invoke(((IFn)Vec3Var.getRawRoot()).invoke(BaseVector), index), OffsetVector), ScaleVector), CardSizeVar.getRawRoot()), AnchorVector), ScaleKeyword, ScaleVector);
	}
	
	/// <summary>
	/// Returns true only for two arguments, which is the (index, card) pair that map-indexed
	/// passes.
	/// </summary>
	public override bool HasArity(int c)
	{
		if (c != 2)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Lays out cards in a line, one step of scaled-unit-offset per index, shifted by scaled-all-offset
/// and anchored at all-offset.
/// </summary>
public class LinearLayoutFunction : AFunction
{
	internal static Keyword StartLineKeyword;
	
	internal static Keyword SourceSpanKeyword;
	
	internal static Keyword ScaleKeyword;
	
	internal static Keyword EndColumnKeyword;
	
	internal static Keyword ColumnKeyword;
	
	internal static Keyword LineKeyword;
	
	internal static Keyword EndLineKeyword;
	
	internal static Keyword StartColumnKeyword;
	
	internal static Keyword PositionKeyword;
	
	internal static Var Vec3ScaleVar;
	
	internal static Var Vec3Var;
	
	internal static Var CardSizeVar;
	
	internal static Var Vec3MulVar;
	
	internal static Var AssocVar;
	
	internal static Var Vec3AddVar;
	
	internal static Var MapIndexedVar;
	
	static LinearLayoutFunction()
	{
		StartLineKeyword = Keyword.intern(null, "start-line");
		SourceSpanKeyword = Keyword.intern(null, "source-span");
		ScaleKeyword = Keyword.intern(null, "scale");
		EndColumnKeyword = Keyword.intern(null, "end-column");
		ColumnKeyword = Keyword.intern(null, "column");
		LineKeyword = Keyword.intern(null, "line");
		EndLineKeyword = Keyword.intern(null, "end-line");
		StartColumnKeyword = Keyword.intern(null, "start-column");
		PositionKeyword = Keyword.intern(null, "position");
		Vec3ScaleVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-scale!");
		Vec3Var = RT.var("nornerio.integrated-client.vec-utils", "vec3");
		CardSizeVar = RT.var("nornerio.integrated-client.design.game.card.card-area.utils", "card-size");
		Vec3MulVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-mul!");
		AssocVar = RT.var("clojure.core", "assoc");
		Vec3AddVar = RT.var("nornerio.integrated-client.vec-utils", "vec3-add!");
		MapIndexedVar = RT.var("clojure.core", "map-indexed");
	}
	
	public LinearLayoutFunction()
	{
	}

	/// <summary>
	/// Returns a lazy sequence; an empty cards collection gives an empty sequence and no card is
	/// touched.
	/// </summary>
	public override object invoke(object scaledUnitOffset, object scaledAllOffset, object cardScale, object allOffset, object cards)
	{
		// Reading the root on each call means a rebound map-indexed var is used without reloading
		// this class.
		IFn mapIndexed = (IFn)MapIndexedVar.getRawRoot();
		// A new placement object is made per call because it carries this call's vectors in
		// instance fields.
		CardPlacementFunction placement = new CardPlacementFunction();
		// Index 0 contributes nothing from the base vector, so the first card sits at offset *
		// scale * card-size + anchor.
		placement.BaseVector = scaledUnitOffset;
		placement.OffsetVector = scaledAllOffset;
		placement.ScaleVector = cardScale;
		placement.AnchorVector = allOffset;
		// Only the cards argument is walked; the four vectors are shared by every card in this
		// call.
		return mapIndexed.invoke(placement.withMeta(RT.mapUniqueKeys(LineKeyword, 15, ColumnKeyword, 5, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 15, StartColumnKeyword, 5, EndLineKeyword, 22, EndColumnKeyword, 32))), cards);
	}
	
	/// <summary>
	/// Returns true only for exactly five arguments, matching the order scaled-unit-offset,
	/// scaled-all-offset, card-scale, all-offset, cards.
	/// </summary>
	public override bool HasArity(int c)
	{
		if (c != 5)
		{
			return false;
		}
		return true;
	}
}

namespace nornerio.integrated_client.design.game.card.card_area
{
	public static class layout_expr_3
	{
		public static void eval()
		{
			// The same var is read by CenterHorizonLayoutFunction, which passes its computed x
			// shift as scaled-all-offset.
			Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout");
			var.bindRoot(new LinearLayoutFunction());
			// The arglists metadata lists the five parameter names in call order.
			var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "scaled-unit-offset"), Symbol.intern(null, "scaled-all-offset"), Symbol.intern(null, "card-scale"), Symbol.intern(null, "all-offset"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 11, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 23, Keyword.intern(null, "end-column"), 11), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 11, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
		}
	}
}
