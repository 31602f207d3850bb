/*
 * Adds BombSplitRule as the :bomb method of match-split-one-type-cards?, whose root must already
 * be a MultiFn.
 */
namespace nornerio.gd;

public static class robot_expr_17{
public static void eval(){
((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd.robot", "match-split-one-type-cards?").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "bomb"), (clojure.lang.IFn)new BombSplitRule());
}
}
