/*
 * Switches the current Clojure namespace to the play-fx namespace, refers clojure.core into it
 * through CoreReferer, then adds that namespace to *loaded-libs* inside a transaction through
 * LoadedLibsRegistrar.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client.design.game.card
{
	public static class pre_out_expr_0
	{
		public static void eval()
		{
			((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke((object)Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.play-fx"));
			((IFn)(new CoreReferer())).invoke();
			if (!Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.play-fx").Equals((object)Symbol.intern(null, "clojure.core")))
			{
				LockingTransaction.runInTransaction((IFn)(new LoadedLibsRegistrar()));
			}

		}
	}

}
