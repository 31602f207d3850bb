/*
 * Binds cards-with-hide-layout to a one-argument function that maps every card through
 * ZeroPositionCardFunction. That function uses assoc to set the root of v000 as both :position and
 * :scale. The zero vector is read from the var for each card when the sequence is consumed. So
 * v000 must be bound by layout_expr_1.eval before the result is walked, not only before it is
 * built. An empty or nil cards collection gives an empty sequence.
 */
using System.Dynamic;
using clojure.lang;
using Magic;

/// <summary>
/// Hides a card by setting both position and scale to the shared zero vector; other card keys are
/// kept.
/// </summary>
public class ZeroPositionCardFunction : AFunction
{
	internal static Keyword ScaleKeyword;
	
	internal static Keyword PositionKeyword;
	
	/// <summary>
	/// This var is the same v000 var bound in layout_expr_1, looked up by namespace and name.
	/// </summary>
	internal static Var ZeroVectorVar;
	
	internal static Var AssocVar;
	
	static ZeroPositionCardFunction()
	{
		ScaleKeyword = Keyword.intern(null, "scale");
		PositionKeyword = Keyword.intern(null, "position");
		ZeroVectorVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000");
		AssocVar = RT.var("clojure.core", "assoc");
	}
	
	public ZeroPositionCardFunction()
	{
	}

	/// <summary>
	/// Takes one card map and returns it with the two keys replaced; a card that lacks them gains
	/// them.
	/// </summary>
	public override object invoke(object card)
	{
		// The same root object is stored under both keys, and every hidden card shares it.
		return ((IFn)AssocVar.getRawRoot()).invoke(card, PositionKeyword, ZeroVectorVar.getRawRoot(), ScaleKeyword, ZeroVectorVar.getRawRoot());
	}
	
	/// <summary>
	/// Returns true only for one argument, as map passes a single card.
	/// </summary>
	public override bool HasArity(int c)
	{
		if (c != 1)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Hides every card in the collection; the result is a lazy sequence, so nothing is computed until
/// it is consumed.
/// </summary>
public class HideLayoutFunction : AFunction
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
	
	internal static Var ZeroVectorVar;
	
	internal static Var AssocVar;
	
	internal static Var MapVar;
	
	/// <summary>
	/// Some of these keywords are used only to build the metadata attached to the mapped function.
	/// </summary>
	static HideLayoutFunction()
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
		ZeroVectorVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000");
		AssocVar = RT.var("clojure.core", "assoc");
		MapVar = RT.var("clojure.core", "map");
	}
	
	public HideLayoutFunction()
	{
	}

	public override object invoke(object cards)
	{
		// A fresh ZeroPositionCardFunction is created on every call, although it holds no instance
		// state.
		return ((IFn)MapVar.getRawRoot()).invoke(new ZeroPositionCardFunction().withMeta(RT.mapUniqueKeys(LineKeyword, 35, ColumnKeyword, 9, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 35, StartColumnKeyword, 9, EndLineKeyword, 35, EndColumnKeyword, 53))), cards);
	}
	
	/// <summary>
	/// Returns true only for the single cards argument.
	/// </summary>
	public override bool HasArity(int c)
	{
		if (c != 1)
		{
			return false;
		}
		return true;
	}
}

namespace nornerio.integrated_client.design.game.card.card_area
{
	public static class layout_expr_5
	{
		public static void eval()
		{
			// Other code finds this function by looking up this var name and calling its root.
			Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "cards-with-hide-layout");
			var.bindRoot(new HideLayoutFunction());
			// The arglists metadata records the single parameter name cards.
			var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "cards")) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 33, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 35, Keyword.intern(null, "end-column"), 61), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 33, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
		}
	}
}
