/*
 * Registers GemPriceRule as the assert-price method for :price.type/gem; the var's root must
 * already be a MultiFn.
 */
namespace nornerio.prop
{
	public static class operations_expr_21
	{
		public static void Evaluate()
		{
			((clojure.lang.MultiFn) (clojure.lang.RT.var("nornerio.prop.operations", "assert-price")).getRawRoot()).addMethod(((object) clojure.lang.Keyword.intern("price.type", "gem")), ((clojure.lang.IFn) new GemPriceRule()));
		}
	}
}
