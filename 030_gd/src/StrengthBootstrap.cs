using clojure.lang;


/// <summary>
/// Runs the namespace setup first, then the spec definitions, then the vars; later steps look up
/// vars such as num-&gt;point and can-compare? by name, so this order must be kept.
/// </summary>
public static class StrengthBootstrap{
	public	static	void	Initialize(){
	a.gd.combination_expr_1.InitNamespace();
	a.gd.combination.strength_expr_0.Define();
	a.gd.combination.strength_expr_1.Define();
	a.gd.combination.strength_expr_2.Define();
	a.gd.combination.strength_expr_3.eval();
	a.gd.combination.strength_expr_4.eval();
	a.gd.combination.strength_expr_5.eval();
	a.gd.combination.strength_expr_6.Define();
	a.gd.combination.strength_expr_7.Define();
	a.gd.combination.strength_expr_8.Define();
	a.gd.combination.strength_expr_9.eval();
	a.gd.combination.strength_expr_10.eval();
	a.gd.combination.strength_expr_11.eval();
	a.gd.combination.strength_expr_12.eval();
	a.gd.combination.strength_expr_13.eval();
	a.gd.combination.strength_expr_14.eval();
	a.gd.combination.strength_expr_15.eval();
	a.gd.combination.strength_expr_16.eval();
	a.gd.combination.strength_expr_17.eval();
	a.gd.combination.strength_expr_18.eval();
	a.gd.combination.strength_expr_19.eval();
	a.gd.combination.strength_expr_20.eval();
}
}
