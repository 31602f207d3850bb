/*
 * Gives the part of a name after its last dot, the counterpart of ClassNameToNamespace.
 */
using System.Text.RegularExpressions;
using clojure.lang;

public class LastNameSegment : AFunction
{
	internal static Var SplitVar;
	internal static Var LastVar;
	internal static Var NameVar;

	static LastNameSegment()
	{
		SplitVar = RT.var("clojure.string", "split");
		LastVar = RT.var("clojure.core", "last");
		NameVar = RT.var("clojure.core", "name");
	}

	public override object invoke(object value)
	{
		// name gives the text, split cuts it on dots, and last keeps the final piece. For example,
		// a.b.Record gives Record, and a name with no dot comes back whole.
		return ((IFn) LastVar.getRawRoot()).invoke((object) ((IFn) SplitVar.getRawRoot()).invoke((object) (string) ((IFn) NameVar.getRawRoot()).invoke(value), new Regex(@"\.")));
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
