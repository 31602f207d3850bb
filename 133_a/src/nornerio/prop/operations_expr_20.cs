/*
 * Registers WuxingPriceRule as the assert-price method for :price.type/wuxing; the var's root must
 * already be a MultiFn.
 */
namespace nornerio.prop
{
	public static class operations_expr_20
	{
		public static void Evaluate()
		{
			((clojure.lang.MultiFn) (clojure.lang.RT.var("nornerio.prop.operations", "assert-price")).getRawRoot()).addMethod(((object) clojure.lang.Keyword.intern("price.type", "wuxing")), ((clojure.lang.IFn) new WuxingPriceRule()));
		}
	}
}
