/*
 * Two-argument function that expr_28 binds to last-play?. invoke turns the bool from invokeTyped
 * into the boxed Clojure true or false constants, so callers going through IFn never receive nil.
 */
using Magic;

using clojure.lang;

public partial class LastPlayCheckFunction : AFunction, Function<bool, object, object>
{
	internal static Var HandOfVar;
	internal static Var PossiblePlaysVar;
	internal static Var SomeVar;
	static LastPlayCheckFunction()
	{
		HandOfVar = RT.var("norsavel.big-two.state", "-hand-of");
		PossiblePlaysVar = RT.var("norsavel.big-two", "possible-plays-combi");
		SomeVar = RT.var("clojure.core", "some");
	}
	public LastPlayCheckFunction()
	{
	}
	public override object invoke(object state, object pos)
	{
		return invokeTyped(state, pos) ? (object)Constants.True : (object)Constants.False;
	}
	public override bool HasArity(int i)
	{
		return i == 2;
	}
}
