/*
 * Loading code for a Clojure namespace on .NET: eval switches the current namespace to
 * nornerio.integrated-client.design.field-queue with a doc metadata map, resets that namespace's
 * metadata to the same map, and invokes RequireNamespacesFunction. Then, unless the namespace
 * symbol equals clojure.core, it runs RegisterLoadedLibFunction inside an STM transaction.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client
{
	public static class design_expr_11
	{
		public static void eval()
		{
			((IFn)(object)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)(Symbol)(object)((IObj)(object)Symbol.intern(null, "nornerio.integrated-client.design.field-queue")).withMeta((IPersistentMap)(object)RT.mapUniqueKeys(new object[2]
			{
				(object)Keyword.intern(null, "doc"),
				(object)"倍场和排队模式"
			})));
			((AReference)Namespace.find((Symbol)(object)((IObj)(object)Symbol.intern(null, "nornerio.integrated-client.design.field-queue")).withMeta((IPersistentMap)(object)RT.mapUniqueKeys(new object[2]
			{
				(object)Keyword.intern(null, "doc"),
				(object)"倍场和排队模式"
			})))).resetMeta((IPersistentMap)(object)RT.mapUniqueKeys(new object[2]
			{
				(object)Keyword.intern(null, "doc"),
				(object)"倍场和排队模式"
			}));
			((IFn)(object)new RequireNamespacesFunction()).invoke();
			object outcome;
			// Symbol equality compares only namespace and name, so the attached doc metadata does
			// not affect this test. Because field-queue never equals clojure.core, this branch is
			// the one that runs.
			if (!((Symbol)(object)((IObj)(object)Symbol.intern(null, "nornerio.integrated-client.design.field-queue")).withMeta((IPersistentMap)(object)RT.mapUniqueKeys(new object[2]
			{
				(object)Keyword.intern(null, "doc"),
				(object)"倍场和排队模式"
			}))).Equals((object)Symbol.intern(null, "clojure.core")))
			{
				// runInTransaction runs the function inside a LockingTransaction, so any ref
				// updates it makes commit together.
				LockingTransaction.runInTransaction((IFn)new RegisterLoadedLibFunction());
				outcome = null;
			}
			else
			{
				outcome = null;
			}
		}
	}
}
