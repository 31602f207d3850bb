/*
 * Sets up the game-audio namespace. design_expr_3.Define switches the current namespace with in-ns
 * and refers clojure.core into it. It then adds the game-audio symbol to clojure.core's
 * *loaded-libs* inside a transaction. The two function classes carry out these last two steps.
 */
using System;

public class CoreReferFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Var ReferCoreVar;

	static CoreReferFunction()
	{
		ReferCoreVar = clojure.lang.RT.var("clojure.core", "refer");
	}

	public CoreReferFunction()
	{
	}

	public override object invoke()
	{
		// An empty binding frame is pushed so refer runs in its own frame. popThreadBindings in
		// finally keeps the binding stack balanced even if refer throws.
		clojure.lang.Var.pushThreadBindings(((clojure.lang.Associative)((clojure.lang.PersistentArrayMap.EMPTY))));
		try
		{
			(((clojure.lang.IFn)(ReferCoreVar.getRawRoot()))).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
			return (object)null;
		}
		finally
		{
			clojure.lang.Var.popThreadBindings();
		}

	}

	public override bool HasArity(int n)
	{
		if (n != 0) 
		{
			return false;
		}
		return true;
	}

}

public class RegisterLoadedLibsFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Var DerefVar;
	internal static clojure.lang.Var CommuteVar;
	internal static clojure.lang.Var ConjVar;

	static RegisterLoadedLibsFunction()
	{
		DerefVar = clojure.lang.RT.var("clojure.core", "deref");
		CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
	}

	public RegisterLoadedLibsFunction()
	{
	}

	public override object invoke()
	{
		// Dereferencing the *loaded-libs* var yields the ref itself, and commute with conj adds
		// the symbol to it. commute works only inside a transaction.
		return (((clojure.lang.IFn)(CommuteVar.getRawRoot()))).invoke((((clojure.lang.IFn)(DerefVar.getRawRoot()))).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-audio")));

	}

	public override bool HasArity(int n)
	{
		if (n != 0) 
		{
			return false;
		}
		return true;
	}

}
namespace nornerio.integrated_client
{
	public static class design_expr_3
	{
			
		public static void Define()
		{
			(((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()))).invoke(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-audio"));
			new CoreReferFunction().invoke();
			if (!clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-audio").Equals(clojure.lang.Symbol.intern(null, "clojure.core")))
			{
				// The commute is committed by this transaction, and its return value is discarded.
				clojure.lang.LockingTransaction.runInTransaction(new RegisterLoadedLibsFunction());
			}
		}

	}

}
