/*
 * Makes IncludeNeverRule the :default method of match-include-one-type-cards?, so unmatched
 * dispatch values yield false.
 */
namespace nornerio.gd;

public static class robot_expr_11{
public static void eval(){
((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd.robot", "match-include-one-type-cards?").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IFn)new IncludeNeverRule());
}
}
