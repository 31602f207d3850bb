/// <summary>
/// keep-indexed callback: it returns nil for the entry whose index equals pos, which keep-indexed
/// discards, and returns the cards unchanged otherwise, so the hand at pos is removed.
/// </summary>
public class PositionFilter : clojure.lang.AFunction
{
    internal static clojure.lang.Var EqualsVar;
    internal object pos;
    public override object invoke(object index, object cards)
    {
	object isOwnPosition=((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(pos, index);
	return ((isOwnPosition is bool ? (bool)isOwnPosition : isOwnPosition!=null)?null:((object)cards));
    }
    public override bool HasArity(int arity)
    {
	if(arity!=2)
	return false;
	return true;
    }
    static PositionFilter()
    {
	EqualsVar=(clojure.lang.RT.@var("clojure.core", "="));
    }
}
