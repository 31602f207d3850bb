/*
 * Adds a rule object as a method on the include dispatcher, whose root must already be the MultiFn
 * that robot_expr_9 binds.
 */
namespace nornerio.gd;

/// <summary>
/// Registers the full-house rule under :full-house-with-king-pair.
/// </summary>
public static class robot_expr_10{
public static void eval(){
((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.gd.robot", "match-include-one-type-cards?").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "full-house-with-king-pair"), (clojure.lang.IFn)new FullHouseKingPairIncludeRule());
}
}
