/*
 * Loads the card-area layout namespace by running its generated expression classes in a fixed
 * order: the namespace setup step first, then each numbered layout expression. The two function
 * classes below belong to that setup step. One refers clojure.core and pulls in the utils and
 * vector helpers. The other records the namespace as loaded.
 */
using System.Dynamic;
using clojure.lang;
using Magic;

public static class CardAreaInitializer
{
	/// <summary>
	/// Order matters here. card_area_expr_6 switches to the layout namespace and loads its helpers,
	/// so the numbered expressions after it run against that namespace. Those expressions then run
	/// in ascending order, each through whichever entry method its class exposes (eval, Register,
	/// Evaluate or Define).
	/// </summary>
	public static void Initialize()
	{
		nornerio.integrated_client.design.game.card.card_area_expr_6.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_1.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_2.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_3.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_4.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_5.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_6.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_7.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_8.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_9.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_10.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_11.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_12.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_13.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_14.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_15.Register();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_16.Register();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_17.Register();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_18.Register();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_19.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_20.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_21.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_22.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_23.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_24.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_25.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_26.Evaluate();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_27.Evaluate();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_28.Evaluate();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_29.Evaluate();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_30.Evaluate();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_31.Evaluate();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_32.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_33.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_34.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_35.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_36.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_37.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_38.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_39.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_40.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_41.eval();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_42.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_43.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_44.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_45.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_46.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_47.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_48.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_49.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_50.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_51.Define();
		nornerio.integrated_client.design.game.card.card_area.layout_expr_52.Define();
	}	
}

/// <summary>
/// Performs the namespace's refer and require step. Both calls act on whatever namespace is
/// current, so the shown caller runs this only after in-ns has made the layout namespace current.
/// </summary>
public class LayoutUtilsRequire : AFunction
{
	internal static Var ReferVar;
	
	internal static Var RequireVar;
	
	static LayoutUtilsRequire()
	{
		ReferVar = RT.var("clojure.core", "refer");
		RequireVar = RT.var("clojure.core", "require");
	}
	
	public LayoutUtilsRequire()
	{
	}
	
	public override object invoke()
	{
		// Pushes an empty binding frame so refer and require run inside their own frame. The
		// finally block pops it, which keeps the thread's binding stack balanced even when require
		// throws.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try
		{
			((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
			// Loads the card-area utils namespace under the alias u and refers four vector helpers
			// from vec-utils by name, including vec3 and vec3-mul!, which the layout functions
			// use. The value returned is whatever require returns.
			return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "u")), RT.vector(Symbol.intern(null, "nornerio.integrated-client.vec-utils"), Keyword.intern(null, "refer"), RT.vector(Symbol.intern(null, "vec3"), Symbol.intern(null, "vec3-add!"), Symbol.intern(null, "vec3-scale!"), Symbol.intern(null, "vec3-mul!"))));
		}
		finally
		{
			Var.popThreadBindings();
		}
	}
	
	public override bool HasArity(int c)
	{
		// Only zero arguments are accepted, matching invoke().
		if (c != 0)
		{
			return false;
		}
		return true;
	}
}

/// <summary>
/// Adds the layout namespace symbol, with its doc metadata, to the clojure.core *loaded-libs* ref.
/// A later require of that namespace then treats it as already loaded instead of loading it again.
/// </summary>
public class LayoutNamespaceRegistrar : AFunction
{
	internal static Var DerefVar;
	
	internal static Var CommuteVar;
	
	internal static Var ConjVar;
	
	static LayoutNamespaceRegistrar()
	{
		DerefVar = RT.var("clojure.core", "deref");
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
	}
	
	public LayoutNamespaceRegistrar()
	{
	}
	
	public override object invoke()
	{
		// commute only works inside a transaction, which is why the caller runs this through
		// LockingTransaction.runInTransaction. conj into the loaded-libs set means repeated
		// registration of the same name leaves a single entry, because symbol equality ignores
		// metadata.
		return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.layout").withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "牌区布局")));
	}
	
	/// <summary>
	/// Zero arity only; any other count reports false.
	/// </summary>
	public override bool HasArity(int c)
	{
		if (c != 0)
		{
			return false;
		}
		return true;
	}
}
