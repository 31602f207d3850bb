/*
 * Creates the nornerio.sync-game.impl namespace and then evaluates its definitions. Initialize
 * runs sync_game_expr_1 first. That expression makes the namespace current with in-ns, then has
 * CoreImportsLoader refer clojure.core and import the encoding, stream and compression types. It
 * then adds the namespace to *loaded-libs* through RegisterLoadedLib inside a transaction. The
 * impl expressions follow in numeric order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using clojure.lang;

public static class GameSyncBootstrap
{
	/// <summary>
	/// Runs the namespace setup expression before the fourteen implementation expressions. Later
	/// expressions intern vars into nornerio.sync-game.impl, so the namespace must exist and be
	/// current first.
	/// </summary>
	public static void Initialize()
	{
		nornerio.sync_game_expr_1.eval();
		nornerio.sync_game.impl_expr_0.eval();
		nornerio.sync_game.impl_expr_1.eval();
		nornerio.sync_game.impl_expr_2.eval();
		nornerio.sync_game.impl_expr_3.eval();
		nornerio.sync_game.impl_expr_4.eval();
		nornerio.sync_game.impl_expr_5.eval();
		nornerio.sync_game.impl_expr_6.eval();
		nornerio.sync_game.impl_expr_7.eval();
		nornerio.sync_game.impl_expr_8.eval();
		nornerio.sync_game.impl_expr_9.eval();
		nornerio.sync_game.impl_expr_10.eval();
		nornerio.sync_game.impl_expr_11.eval();
		nornerio.sync_game.impl_expr_12.eval();
		nornerio.sync_game.impl_expr_13.eval();
		nornerio.sync_game.impl_expr_14.eval();
	}
}

public class CoreImportsLoader : AFunction, Magic.Function<Type>
{
	internal static Var ReferVar;

	static CoreImportsLoader()
	{
		ReferVar = RT.var("clojure.core", "refer");
	}

	public Type invokeTyped()
	{
		// An empty binding frame is pushed before refer and the imports run. The finally block
		// pops it even if one of them throws, so the thread's binding stack stays balanced.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try
		{
			((IFn) ReferVar.getRawRoot()).invoke((object) Symbol.intern(null, "clojure.core"));
			Compiler.CurrentNamespace.importClass(typeof (Convert));
			Compiler.CurrentNamespace.importClass(typeof (Encoding));
			Compiler.CurrentNamespace.importClass(typeof (MemoryStream));
			Compiler.CurrentNamespace.importClass(typeof (GZipStream));
			return Compiler.CurrentNamespace.importClass(typeof (CompressionMode));
		}
		finally
		{
			Var.popThreadBindings();
		}
	}

	public override object invoke()
	{
		return invokeTyped();
	}

	public override bool HasArity(int arity)
	{
		return arity == 0;
	}
}

public class RegisterLoadedLib : AFunction
{
	internal static Var DerefVar;
	internal static Var CommuteVar;
	internal static Var ConjVar;

	static RegisterLoadedLib()
	{
		DerefVar = RT.var("clojure.core", "deref");
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
	}

	public override object invoke()
	{
		// commute works only inside a transaction. It adds the namespace symbol to the set held in
		// the *loaded-libs* ref, which deref of the var returns.
		return ((IFn) CommuteVar.getRawRoot()).invoke(((IFn) DerefVar.getRawRoot()).invoke((object) RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object) Symbol.intern(null, "nornerio.sync-game.impl"));
	}

	public override bool HasArity(int arity)
	{
		return arity == 0;
	}
}

namespace nornerio {
	public static class sync_game_expr_1 {
		/// <summary>
		/// in-ns makes the impl namespace current, creating it if needed, so the refer and the
		/// imports that follow apply to it.
		/// </summary>
		public static void eval() {
			((IFn) RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object) Symbol.intern(null, "nornerio.sync-game.impl"));
			((IFn) new CoreImportsLoader()).invoke();
			if (!Symbol.intern(null, "nornerio.sync-game.impl").Equals((object) Symbol.intern(null, "clojure.core")))
			{
				// runInTransaction provides the transaction that the commute in RegisterLoadedLib
				// needs.
				LockingTransaction.runInTransaction((IFn) new RegisterLoadedLib());
			}
		}
	}
}
