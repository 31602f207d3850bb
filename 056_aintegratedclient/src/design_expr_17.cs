/*
 * Switches the current Clojure namespace to nornerio.loop-frame, invokes a loader, then runs a
 * registration step inside an STM transaction.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
	public static class design_expr_17
	{
		public static void eval()
		{
			((IFn)RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern((string)null, "nornerio.loop-frame"));
			((IFn)new NamespaceLoader()).invoke();
			if (!Symbol.intern((string)null, "nornerio.loop-frame").Equals(Symbol.intern((string)null, "clojure.core")))
			{
				// The transaction may retry this function on conflicting ref updates.
				LockingTransaction.runInTransaction((IFn)new RegisterLoopFrameLib());
			}
		}
	}
}
