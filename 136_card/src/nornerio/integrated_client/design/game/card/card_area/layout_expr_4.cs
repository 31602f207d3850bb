/*
 * Defines the centered horizontal layout. It shifts the starting x position by a multiple of the x
 * unit offset that depends on the card count, then delegates to the linear layout with its
 * arguments reordered. The nested eval step binds an instance of this function as the root of its
 * namespace var and attaches argument-list and source-location metadata.
 */
using System.Dynamic;
using clojure.lang;
using Magic;

public class CenterHorizonLayoutFunction : AFunction
{
	internal static Var NthVar;
	
	internal static Var SubtractVar;
	
	internal static Var DivideVar;
	
	internal static Var LinearLayoutVar;
	
	internal static Var CountVar;
	
	internal static Var MultiplyVar;
	
	static CenterHorizonLayoutFunction()
	{
		NthVar = RT.var("clojure.core", "nth");
		SubtractVar = RT.var("clojure.core", "-");
		DivideVar = RT.var("clojure.core", "/");
		LinearLayoutVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-layout");
		CountVar = RT.var("clojure.core", "count");
		MultiplyVar = RT.var("clojure.core", "*");
	}
	
	public CenterHorizonLayoutFunction()
	{
	}

	public override object invoke(object scaledUnitOffset, object cardScale, object allOffset, object cards)
	{
		// nth with a default returns nil instead of throwing when scaledUnitOffset has no first
		// element.
		object xUnitOffset = ((IFn)NthVar.getRawRoot()).invoke(scaledUnitOffset, 0L, null);
		// centerFactor = 0.5 - count/2. Three cards give 0.5 - 3/2 = -1.0, four cards give -1.5,
		// and no cards give 0.5. The x start offset is this factor times the x unit offset, with y
		// and z set to 0.
		object centerFactor = ((IFn)SubtractVar.getRawRoot()).invoke(0.5, ((IFn)DivideVar.getRawRoot()).invoke(RT.count(cards), 2L));
		object offset = RT.vector(((IFn)MultiplyVar.getRawRoot()).invoke(centerFactor, xUnitOffset), 0L, 0L);
		// The computed offset is passed second, ahead of cardScale and allOffset, and the original
		// scaledUnitOffset is passed through unchanged.
		return ((IFn)LinearLayoutVar.getRawRoot()).invoke(scaledUnitOffset, offset, cardScale, allOffset, cards);
	}
	
	public override bool HasArity(int c)
	{
		if (c != 4)
		{
			return false;
		}
		return true;
	}
}

namespace nornerio.integrated_client.design.game.card.card_area
{
	public static class layout_expr_4
	{
		public static void eval()
		{
			Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-linear-center-horizon-layout");
			// Callers such as HorizonOffsetLayoutFunction read this var's root at call time, so
			// this binding must happen before they are invoked.
			var.bindRoot(new CenterHorizonLayoutFunction());
			var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(RT.vector(Symbol.intern(null, "x-unit-offset"), Keyword.intern(null, "as"), Symbol.intern(null, "scaled-unit-offset")), Symbol.intern(null, "card-scale"), Symbol.intern(null, "all-offset"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 25, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 31, Keyword.intern(null, "end-column"), 39), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 25, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
		}
	}
}
