/*
 * Turns a dotted class name into the name of the namespace that holds it. The last dotted segment
 * is dropped, and underscores become hyphens.
 */
using System.Text.RegularExpressions;
using clojure.lang;

public class ClassNameToNamespace : AFunction
{
	internal static Var InterposeVar;
	internal static Var SplitVar;
	internal static Var RestVar;
	internal static Var ReplaceVar;
	internal static Var StrVar;
	internal static Var ApplyVar;
	internal static Var ReverseVar;
	internal static Var NameVar;

	static ClassNameToNamespace()
	{
		InterposeVar = RT.var("clojure.core", "interpose");
		SplitVar = RT.var("clojure.string", "split");
		RestVar = RT.var("clojure.core", "rest");
		ReplaceVar = RT.var("clojure.string", "replace");
		StrVar = RT.var("clojure.core", "str");
		ApplyVar = RT.var("clojure.core", "apply");
		ReverseVar = RT.var("clojure.core", "reverse");
		NameVar = RT.var("clojure.core", "name");
	}

	public override object invoke(object value)
	{
		// Read inside out, the steps are: name, then replace _ with -, split on dots, reverse,
		// rest (which drops the former last segment), reverse back, interpose dots, and apply str.
		// For example, my_app.core.Thing becomes my-app.core. A name with no dot gives an empty
		// string, because rest leaves nothing to join.
		return ((IFn) ApplyVar.getRawRoot()).invoke((object) StrVar.getRawRoot(), (object) ((IFn) InterposeVar.getRawRoot()).invoke((object) ".", (object) ((IFn) ReverseVar.getRawRoot()).invoke((object) (ISeq) ((IFn) RestVar.getRawRoot()).invoke((object) ((IFn) ReverseVar.getRawRoot()).invoke((object) ((IFn) SplitVar.getRawRoot()).invoke((object) ((IFn) ReplaceVar.getRawRoot()).invoke((object) (string) ((IFn) NameVar.getRawRoot()).invoke(value), (object) @"_", (object) "-"), new Regex(@"\.")))))));
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
