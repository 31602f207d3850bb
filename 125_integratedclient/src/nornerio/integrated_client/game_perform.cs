/*
 * Loads the game-perform Clojure namespace at startup. DesignLoader.Initialize first runs
 * design_expr_5, which switches into that namespace, requires its dependency namespaces through
 * NamespaceRequirer and records the namespace in *loaded-libs* through RegisterGamePerformLib. It
 * then runs every expression class, numbers 1 to 63, in numeric order to bind the namespace's
 * vars. The order matters because several expressions read the raw root of a var bound by an
 * earlier one at the moment they run. The two AFunction subclasses resolve the clojure.core vars
 * they call once, in static constructors, and report only zero-argument arity.
 */
#pragma warning disable 1591

/// <summary>
/// This Magic-compiled class provides access to Clojure definitions.
/// </summary>
public static class DesignLoader
{
	
	/// <summary>
	/// Must run before any code reads the game-perform vars. An exception from any step stops the
	/// remaining calls and leaves every later var unbound. Calling expr_24 before expr_25 and
	/// expr_29 before expr_30 are two dependencies this sequence keeps.
	/// </summary>
	public static void Initialize()
	{
		// Namespace setup comes first, so the namespace exists and its required dependencies are
		// loaded before any of its vars is bound.
		nornerio.integrated_client.design_expr_5.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_1.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_2.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_3.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_4.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_5.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_6.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_7.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_8.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_9.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_10.Execute();
		nornerio.integrated_client.design.game.game_perform_expr_11.eval();
		nornerio.integrated_client.design.game.game_perform_expr_12.eval();
		nornerio.integrated_client.design.game.game_perform_expr_13.eval();
		nornerio.integrated_client.design.game.game_perform_expr_14.eval();
		nornerio.integrated_client.design.game.game_perform_expr_15.eval();
		nornerio.integrated_client.design.game.game_perform_expr_16.eval();
		nornerio.integrated_client.design.game.game_perform_expr_17.eval();
		nornerio.integrated_client.design.game.game_perform_expr_18.eval();
		nornerio.integrated_client.design.game.game_perform_expr_19.eval();
		nornerio.integrated_client.design.game.game_perform_expr_20.eval();
		nornerio.integrated_client.design.game.game_perform_expr_21.eval();
		nornerio.integrated_client.design.game.game_perform_expr_22.eval();
		nornerio.integrated_client.design.game.game_perform_expr_23.eval();
		// Binds fast-next-game-hyperlinks, which the next call reads as its on-click value.
		nornerio.integrated_client.design.game.game_perform_expr_24.eval();
		nornerio.integrated_client.design.game.game_perform_expr_25.eval();
		nornerio.integrated_client.design.game.game_perform_expr_26.eval();
		nornerio.integrated_client.design.game.game_perform_expr_27.eval();
		nornerio.integrated_client.design.game.game_perform_expr_28.eval();
		// Binds clear-status-view-on-sub-game-end, which the next call concatenates.
		nornerio.integrated_client.design.game.game_perform_expr_29.Define();
		nornerio.integrated_client.design.game.game_perform_expr_30.Define();
		nornerio.integrated_client.design.game.game_perform_expr_31.Define();
		nornerio.integrated_client.design.game.game_perform_expr_32.Define();
		nornerio.integrated_client.design.game.game_perform_expr_33.Define();
		nornerio.integrated_client.design.game.game_perform_expr_34.Define();
		nornerio.integrated_client.design.game.game_perform_expr_35.Define();
		nornerio.integrated_client.design.game.game_perform_expr_36.Define();
		nornerio.integrated_client.design.game.game_perform_expr_37.Define();
		nornerio.integrated_client.design.game.game_perform_expr_38.Define();
		nornerio.integrated_client.design.game.game_perform_expr_39.eval();
		nornerio.integrated_client.design.game.game_perform_expr_40.eval();
		nornerio.integrated_client.design.game.game_perform_expr_41.eval();
		nornerio.integrated_client.design.game.game_perform_expr_42.eval();
		nornerio.integrated_client.design.game.game_perform_expr_43.eval();
		nornerio.integrated_client.design.game.game_perform_expr_44.eval();
		nornerio.integrated_client.design.game.game_perform_expr_45.eval();
		nornerio.integrated_client.design.game.game_perform_expr_46.eval();
		nornerio.integrated_client.design.game.game_perform_expr_47.eval();
		nornerio.integrated_client.design.game.game_perform_expr_48.eval();
		nornerio.integrated_client.design.game.game_perform_expr_49.eval();
		nornerio.integrated_client.design.game.game_perform_expr_50.eval();
		nornerio.integrated_client.design.game.game_perform_expr_51.eval();
		nornerio.integrated_client.design.game.game_perform_expr_52.eval();
		nornerio.integrated_client.design.game.game_perform_expr_53.eval();
		nornerio.integrated_client.design.game.game_perform_expr_54.eval();
		nornerio.integrated_client.design.game.game_perform_expr_55.eval();
		nornerio.integrated_client.design.game.game_perform_expr_56.eval();
		nornerio.integrated_client.design.game.game_perform_expr_57.eval();
		nornerio.integrated_client.design.game.game_perform_expr_58.eval();
		nornerio.integrated_client.design.game.game_perform_expr_59.eval();
		nornerio.integrated_client.design.game.game_perform_expr_60.eval();
		nornerio.integrated_client.design.game.game_perform_expr_61.eval();
		nornerio.integrated_client.design.game.game_perform_expr_62.eval();
		nornerio.integrated_client.design.game.game_perform_expr_63.eval();
	}
}

/// <summary>
/// A zero-argument function that refers clojure.core into the current namespace and then requires
/// seven namespaces, six of them under short aliases. design_expr_5 calls it right after switching
/// into game-perform, so the refer mappings and aliases land there.
/// </summary>
public class NamespaceRequirer : clojure.lang.AFunction
{
	static internal readonly global::clojure.lang.Var ReferVar;
	static internal readonly global::clojure.lang.Var RequireVar;
	
	/// <summary>
	/// Runs before the class is first used, so invoke only reads the roots of vars already looked
	/// up rather than resolving them by name on each call.
	/// </summary>
	static NamespaceRequirer()
	{
		ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
		RequireVar = global::clojure.lang.RT.var("clojure.core", "require");
	}
	
	#region Constructors
	
	public NamespaceRequirer()
	{
	}

	#endregion
	
	#region Methods
	
	public override object invoke()
	{
		// An empty frame changes no bindings but gives the finally block a frame of its own to
		// pop. The thread's binding stack is therefore left as it was, even when refer or require
		// throws.
		global::clojure.lang.Var.pushThreadBindings(global::clojure.lang.PersistentArrayMap.EMPTY);
		
		try
		{
			((global::clojure.lang.IFn)ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern(null, "clojure.core"));
			// Each vector is a libspec: a namespace symbol, optionally followed by :as and an
			// alias. eqw-moves is loaded with no alias. The value require returns becomes invoke's
			// result, and a failing require propagates out after the pop.
			return ((global::clojure.lang.IFn)RequireVar.getRawRoot()).invoke(((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card.pre-out"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "pre-out") })), ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-audio"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "game-audio") })), ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.eqw-moves") })), ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.move-timeline"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "mt") })), ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.play-fx"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "card-effect") })), ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "cu") })), ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[] { global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.utils"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "u") })));
		}
		finally
		{
			global::clojure.lang.Var.popThreadBindings();
		}
	}
	
	/// <summary>
	/// Only arity zero is reported, so for example HasArity(1) is false.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i != 0)
			return false;
		return true;
	}

	#endregion
}

public class RegisterGamePerformLib : clojure.lang.AFunction
{
	static internal readonly global::clojure.lang.Var DerefVar;
	static internal readonly global::clojure.lang.Var CommuteVar;
	static internal readonly global::clojure.lang.Var ConjVar;
	
	/// <summary>
	/// Looks up deref, commute and conj once, so invoke only reads their current roots.
	/// </summary>
	static RegisterGamePerformLib()
	{
		DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
		CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
		ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
	}
	
	#region Constructors
	
	public RegisterGamePerformLib()
	{
	}

	#endregion
	
	#region Methods
	
	public override object invoke()
	{
		// Dereferencing the *loaded-libs* var yields its ref, and commute applies conj to the set
		// inside that ref. commute needs a running transaction, which is why design_expr_5 calls
		// this through LockingTransaction.runInTransaction. Adding a symbol already in the set
		// leaves it unchanged.
		return ((global::clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((global::clojure.lang.IFn)DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), ((global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform")).withMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), "牌局演出设计域" })))));
	}
	
	public override bool HasArity(int i)
	{
		if (i != 0)
			return false;
		return true;
	}

	#endregion
}

namespace nornerio.integrated_client
{
	/// <summary>
	/// This Magic-compiled class contains compiled Clojure code.
	/// </summary>
	public static class design_expr_5
	{
		/// <summary>
		/// Acts as the namespace header. in-ns creates game-perform if needed and makes it current,
		/// and resetMeta replaces the namespace's metadata with the doc map. Dependencies then
		/// load, and the namespace is registered as loaded.
		/// </summary>
		public static void Execute()
		{
			((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(((global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform")).withMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), "牌局演出设计域" })))));
			((global::clojure.lang.AReference)global::clojure.lang.Namespace.find(((global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform")).withMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), "牌局演出设计域" })))))).resetMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), "牌局演出设计域" })));
			// Runs after in-ns, so refer and the aliases are added to game-perform rather than to
			// whichever namespace was current before.
			new global::NamespaceRequirer().invoke();
			// Registration is skipped only when the namespace name equals clojure.core; the
			// game-perform symbol differs, so the registration below runs.
			if (!((global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform")).withMeta((global::clojure.lang.IPersistentMap)((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), "牌局演出设计域" })))).Equals(global::clojure.lang.Symbol.intern(null, "clojure.core")))
			{
				// runInTransaction invokes the function inside a transaction, giving commute the
				// transaction it requires.
				global::clojure.lang.LockingTransaction.runInTransaction(new global::RegisterGamePerformLib());
			}
		}
	}
}

#pragma warning restore 1591
