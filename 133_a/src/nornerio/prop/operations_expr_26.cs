/*
 * Adds RangeSatisfy as the cond-satisfy? method for the :range dispatch value, on the MultiFn root
 * set up earlier.
 */
namespace nornerio.prop
{
	public static class operations_expr_26
	{
		public static void Evaluate()
		{
			((clojure.lang.MultiFn) (clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?")).getRawRoot()).addMethod(((object) clojure.lang.Keyword.intern((string) null, "range")), ((clojure.lang.IFn) new RangeSatisfy()));
		}
	}
}
