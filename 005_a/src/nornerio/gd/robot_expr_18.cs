/*
 * Adds KingBombSplitRule to the split dispatcher, which needs robot_expr_13's MultiFn root bound
 * first.
 */
namespace nornerio.gd;

public static class robot_expr_18{
public static void eval(){
((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd.robot", "match-split-one-type-cards?").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "king-bomb"), (clojure.lang.IFn)new KingBombSplitRule());
}
}
