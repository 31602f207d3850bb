/*
 * Picks one play at random from the possible plays of a given position in a game state, and
 * returns that play converted to a vector.
 */
using Magic;
using clojure.lang;

public class PickRandomPlay: AFunction {
internal static Var VecVar = RT.var("clojure.core", "vec");
internal static Var RandNthVar = RT.var("clojure.core", "rand-nth");
internal static Var PossiblePlaysVar = RT.var("norsavel.big-two", "possible-plays");

public override object invoke(object state, object pos) {
return (((IFn)VecVar.getRawRoot()).invoke(((IFn)RandNthVar.getRawRoot()).invoke(((IFn)PossiblePlaysVar.getRawRoot()).invoke(state, pos, Constants.True)))); }
public override bool HasArity(int arity) {
return arity == 2;
}
}
