/*
 * Switches the current namespace to game-show, giving it a doc string, then loads its dependencies
 * and records it as loaded. design_expr_7.eval runs the steps in order: in-ns, resetting the
 * namespace metadata, NamespaceLoader, then LoadedLibsRegistrar inside a transaction.
 * NamespaceLoader refers clojure.core and requires the game-replay, utils and fun-map namespaces
 * into the current namespace. The registrar conjoins the namespace symbol onto the set held in
 * *loaded-libs*.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client
{
public static class design_expr_7
{
	
	public static void eval()
	{
		
		
		
		// (ns nornerio.integrated-client.design.game.game-show
		//   "抽象层次更高的显示逻辑。用于隔离实时牌局game-flow和回放牌局game-replay的差异。"
		//   (:require [nornerio.integrated-client.design.game.game-replay :as game-replay]
		//             [nornerio.integrated-client.utils :as u]
		//             [zalnotia.fun-map :refer [fw]]))
		{
		// in-ns must run first because it creates the namespace if needed and makes it current.
		// That way Namespace.find below does not return null, and the later refer and require act
		// on game-show. resetMeta then replaces the namespace's whole metadata with the doc map.
		RT.var("clojure.core", "in-ns").invoke(((Symbol)(((IObj)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-show"))).withMeta(((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{(object)Keyword.intern(((string)(null)), "doc"), 
	"抽象层次更高的显示逻辑。用于隔离实时牌局game-flow和回放牌局game-replay的差异。"}))))));
		((AReference)(Namespace.find(((Symbol)(((IObj)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-show"))).withMeta(((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{(object)Keyword.intern(((string)(null)), "doc"), 
		"抽象层次更高的显示逻辑。用于隔离实时牌局game-flow和回放牌局game-replay的差异。"})))))))).resetMeta(((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{(object)Keyword.intern(((string)(null)), "doc"), 
		"抽象层次更高的显示逻辑。用于隔离实时牌局game-flow和回放牌局game-replay的差异。"})));
		((IFn)(new NamespaceLoader())).invoke();
		// Registers the namespace in *loaded-libs* so a later require of it does not reload it.
		// clojure.core itself is skipped.
		if (!(((Symbol)(((IObj)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-show"))).withMeta(((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{(object)Keyword.intern(((string)(null)), "doc"), 
		"抽象层次更高的显示逻辑。用于隔离实时牌局game-flow和回放牌局game-replay的差异。"}))))).Equals(Symbol.intern(((string)(null)), "clojure.core"))))
		{
		// commute has to run inside a transaction, which is why the registration goes through
		// runInTransaction.
		LockingTransaction.runInTransaction(((IFn)(new LoadedLibsRegistrar())));
		}
		}
	}
	
}
}

public class NamespaceLoader : AFunction
{
	/// <summary>
	/// The Vars are looked up once here, but their roots are read at each call, so a later
	/// rebinding of refer or require is picked up.
	/// </summary>
	internal static Var ReferVar;
	internal static Var RequireVar;

	static NamespaceLoader()
	{
		ReferVar = RT.var("clojure.core", "refer");
		RequireVar = RT.var("clojure.core", "require");
	}

	public NamespaceLoader() { }

	public override object invoke()
	{
		// An empty binding frame is pushed and always popped, even if require throws, so bindings
		// made while loading do not leak.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try
		{
		((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(((string)(null)), "clojure.core"));
		// The three libspecs alias game-replay and utils and refer only fw from fun-map; require's
		// return value passes through as this function's result.
		return ((IFn)(RequireVar.getRawRoot())).invoke(
		RT.vector(new object[]{Symbol.intern(((string)(null)), "nornerio.integrated-client.design.game.game-replay"), Keyword.intern(((string)(null)), "as"), Symbol.intern(((string)(null)), "game-replay")}), 
		RT.vector(new object[]{Symbol.intern(((string)(null)), "nornerio.integrated-client.utils"), Keyword.intern(((string)(null)), "as"), Symbol.intern(((string)(null)), "u")}), 
		RT.vector(new object[]{Symbol.intern(((string)(null)), "zalnotia.fun-map"), Keyword.intern(((string)(null)), "refer"), RT.vector(new object[]{Symbol.intern(((string)(null)), "fw")})}));
		}
		finally
		{
		Var.popThreadBindings();
		}
	}

	public override bool HasArity(int f)
	{
		// Only a call with no arguments is accepted.
		return f == 0;
	}
}

public class LoadedLibsRegistrar : AFunction
{
	internal static Var DerefVar;
	internal static Var CommuteVar;
	internal static Var ConjVar;

	static LoadedLibsRegistrar()
	{
		DerefVar = RT.var("clojure.core", "deref");
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
	}

	public LoadedLibsRegistrar() { }

	public override object invoke()
	{
		// Dereferencing the *loaded-libs* var yields its ref, and commute applies conj to that
		// ref's set with the namespace symbol; conjoining a symbol that is already present leaves
		// the set unchanged.
		return ((IFn)(CommuteVar.getRawRoot())).invoke(
		((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), 
		ConjVar.getRawRoot(), 
		((Symbol)(((IObj)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-show"))).withMeta(((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{(object)Keyword.intern(((string)(null)), "doc"), 
		"抽象层次更高的显示逻辑。用于隔离实时牌局game-flow和回放牌局game-replay的差异。"}))))));
	}

	public override bool HasArity(int f)
	{
		return f == 0;
	}
}
