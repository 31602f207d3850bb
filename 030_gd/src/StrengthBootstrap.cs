/*
 * Brings up the strength namespace by running its setup steps in a fixed order: first the
 * namespace switch and the spec require, then the spec, Var and form steps in increasing index
 * order.
 */
using clojure.lang;


public static class StrengthBootstrap{
	public	static	void	Initialize(){
	// This step must come first. It creates the namespace and loads clojure.spec.alpha, which the
	// def-impl calls in the next three steps resolve through RT.var.
	nornerio.gd.combination_expr_1.InitNamespace();
	nornerio.gd.combination.strength_expr_0.Define();
	nornerio.gd.combination.strength_expr_1.Define();
	nornerio.gd.combination.strength_expr_2.Define();
	nornerio.gd.combination.strength_expr_3.eval();
	nornerio.gd.combination.strength_expr_4.eval();
	nornerio.gd.combination.strength_expr_5.eval();
	nornerio.gd.combination.strength_expr_6.Define();
	nornerio.gd.combination.strength_expr_7.Define();
	nornerio.gd.combination.strength_expr_8.Define();
	nornerio.gd.combination.strength_expr_9.eval();
	nornerio.gd.combination.strength_expr_10.eval();
	nornerio.gd.combination.strength_expr_11.eval();
	nornerio.gd.combination.strength_expr_12.eval();
	nornerio.gd.combination.strength_expr_13.eval();
	nornerio.gd.combination.strength_expr_14.eval();
	nornerio.gd.combination.strength_expr_15.eval();
	nornerio.gd.combination.strength_expr_16.eval();
	nornerio.gd.combination.strength_expr_17.eval();
	nornerio.gd.combination.strength_expr_18.eval();
	nornerio.gd.combination.strength_expr_19.eval();
	nornerio.gd.combination.strength_expr_20.eval();
}
}
